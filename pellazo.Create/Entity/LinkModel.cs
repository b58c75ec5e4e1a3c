/*
 * Holds one link shown on the home page, either the fixed first entry or a Site_Links row filled
 * through the LinkName, Link and Logo aliases.
 */
namespace pellazo.Create.Entity
{
    class LinkModel
    {
        private string _LinkName;
        public string LinkName
        {
            get { return _LinkName; }
            set { _LinkName = value; }
        }
        private string _Link;
        public string Link
        {
            get { return _Link; }
            set { _Link = value; }
        }
        private string _Logo;

        public string Logo
        {
            get { return _Logo; }
            set { _Logo = value; }
        }
    }
}
