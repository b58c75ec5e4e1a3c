/*
 * Pairs a template label name with the articles fetched for it, which each handler then sets on
 * the TemplateManager under that name.
 */
using System.Collections.Generic;

namespace pellazo.Create.Entity
{
  internal  class ListModel
    {
        private List<ArticleModel> artList;
        private string name;

        public List<ArticleModel> ArtList
        {
            get { return artList; }
            set { artList = value; }
        }
        public string LblName
        {
            get { return name; }
            set { name = value; }
        }
    }
}
