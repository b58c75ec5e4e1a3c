/*
 * Fills a template with only the site record, set as "site", through explicit interface
 * implementations of both handler steps.
 */
using System;
using pellazo.TemplateEngine;

namespace pellazo.Create
{
    public class Single : Base, ITemplateHandler
    {
        void ITemplateHandler.BeforeProcess(TemplateManager manager)
        {
            LoadSystem();
            manager.SetValue("site", Sys);
        }

        void ITemplateHandler.AfterProcess(TemplateManager manager)
        {
            
        }
    }
}
