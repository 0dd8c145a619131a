/*
 * Declares an empty page base class deriving from the ASP.NET Page.
 */
namespace FT
{
    public class BasePage : System.Web.UI.Page
    {
    }
}
