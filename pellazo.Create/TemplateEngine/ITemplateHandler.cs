namespace pellazo.TemplateEngine
{
    /// <summary>
    /// A page generator: sets the template's values before it is rendered. Its public methods can
    /// be called from the template.
    /// </summary>
    public interface ITemplateHandler
    {
        void BeforeProcess(TemplateManager manager);
        void AfterProcess(TemplateManager manager);
    }
}
