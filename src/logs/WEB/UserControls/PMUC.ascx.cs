/*
 * Fills a bulleted list with links to the child pages of every site map node whose title equals
 * the given menu name. Items are appended, so repeated calls add duplicates.
 */
using System.Web;
using System.Web.UI.WebControls;

public partial class PMUC : System.Web.UI.UserControl
{
    protected BulletedList blPageMenu;

    public void CreatePageMenu(string strMenuName)
    {
        foreach (SiteMapNode objNode in SiteMap.RootNode.GetAllNodes())
        {
            if (objNode.Title == strMenuName)
            {
                foreach (SiteMapNode objPage in objNode.ChildNodes)
                {
                    blPageMenu.Items.Add(new ListItem(objPage.Title, objPage.Url));
                }
            }
        }
    }
}
