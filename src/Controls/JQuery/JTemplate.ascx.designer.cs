namespace JTemplateTest.Controls.JQuery
{
    public partial class JTemplate
    {
        protected global::System.Web.UI.WebControls.HiddenField hfJTemplateHtml;

        protected global::System.Web.UI.WebControls.HiddenField hfDataSource;
    }
}
