/*
 * Looks up localized display names in the WEB.CultureSpecificNames resources for the current UI
 * culture, falling back to the requested name itself when no entry exists.
 */
namespace FT.GenericBL
{
    public static class ResourceManager
    {
        private static readonly System.Resources.ResourceManager objResourceManager = new System.Resources.ResourceManager("WEB.CultureSpecificNames", typeof(ResourceManager).Assembly);

        public static string GetCultureSpecificNames(string strName)
        {
            return objResourceManager.GetString(strName) ?? strName;
        }
    }
}
