namespace JTemplateTest
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::JTemplateTest.Controls.JQuery.JTemplate jtemplate;
    }
}
