create table users (user_id varchar(20), group_id varchar(20), user_code varchar(20), group_code varchar(20), manager_version varchar(20), primary key (user_id, group_id));
create table user_sessions (user_id varchar(20), group_id varchar(20), product_code int, session_id varchar(64), primary key (user_id, group_id, product_code));
create table periodicity (nperiodicity int primary key, periodicity_name varchar(50));
create table funds_view (user_id varchar(20), group_id varchar(20), nperiodicity int, line_no int, add_less varchar(10), particulars varchar(100),
    trading numeric(18,2), ipo numeric(18,2), mf numeric(18,2), primary key (user_id, group_id, nperiodicity, line_no));
