truncate users, user_sessions, periodicity, funds_view;
insert into users values ('U1', 'G1', 'D1', 'GC1', '9.0'), ('U2', 'G1', 'D2', 'GC1', '9.0');
insert into user_sessions values ('U1', 'G1', 0, 'K1'), ('U1', 'G1', 23, 'K23'), ('U2', 'G1', 0, 'K2');
insert into periodicity values (1, 'Daily'), (2, 'Weekly');
insert into funds_view values
('U1', 'G1', 1, 1, 'ADD', 'Deposit', 1234.5, 0, 0),
('U1', 'G1', 1, 2, 'ADD', 'Adhoc Deposit', 200, 0, 0),
('U1', 'G1', 1, 3, 'LESS', 'Fund blocked for IPO', 0, 300, 0),
('U1', 'G1', 1, 4, 'LESS', 'Margin', 100, 0, 0),
('U1', 'G1', 1, 5, '', 'Available Balance', 1034.5, -300, 0),
('U1', 'G1', 2, 1, 'ADD', 'Deposit', 7777, 0, 0);
