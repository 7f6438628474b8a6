/*
 * User control that carries two strings to the browser in hidden fields: an HTML template and a
 * JSON copy of its data. Assigning DataSource serializes the object with Json.NET into view state,
 * and DataBind then copies that JSON into hfDataSource, so DataSource must be set before DataBind
 * is called. On every load, the Template markup is instantiated into a fresh container, rendered
 * to HTML and trimmed, and its angle brackets are replaced with named placeholders before it is
 * written to hfJTemplateHtml. Other settings such as CssClass, Width and InitializationJavaScript
 * are kept in view state across postbacks.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using Newtonsoft.Json;

namespace JTemplateTest.Controls.JQuery
{
    public partial class JTemplate : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the parsed inner template; it stays null when the markup gives none, and
        /// JTemplateHtml then yields an empty string.
        /// </summary>
        private ITemplate _jTemplate = null;

        public object DataSource
        {
            set
            {
                // Assigning null clears the stored JSON before the next DataBind.
                if (value != null)
                {
                    DataSourceJsonString = JsonConvert.SerializeObject(value);
                }
                else
                    DataSourceJsonString = null;
            }
        }

        protected string DataSourceJsonString
        {
            get 
            { 
                return this.ViewState["DataSourceJsonString"] as string; 
            }
            set 
            { 
                this.ViewState["DataSourceJsonString"] = value; 
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public string InitializationJavaScript
        {
            get 
            { 
                return this.ViewState["InitializationJavaScript"] as string; 
            }
            set 
            { 
                this.ViewState["InitializationJavaScript"] = value; 
            }
        }

        public string ContainerClientID
        {
            // Derived from ClientID, e.g. a ClientID of "jtemplate" gives
            // "divJTemplateContainer_jtemplate".
            get { return "divJTemplateContainer_" + this.ClientID; }
        }

        [CssClassProperty()]
        public string CssClass
        {
            get 
            { 
                return this.ViewState["CssClass"] as string; 
            }
            set 
            { 
                this.ViewState["CssClass"] = value; 
            }
        }

        public int Width
        {
            get
            {
                // Returns -1 when no width was ever assigned, since the view state entry is then
                // absent.
                if (this.ViewState["Width"] is Int32)
                    return (int)this.ViewState["Width"];
                else 
                    return -1;
            }
            set
            {
                this.ViewState["Width"] = value;
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(BasicItemTemplate))]
        public ITemplate Template
        {
            get
            {
                return _jTemplate;
            }
            set
            {
                _jTemplate = value;
            }
        }
        
        //convert any control to an HTML string
        private string GetControlHtml(Control ctrl)
        {
            StringBuilder jTemplatedHtml = new StringBuilder();
            StringWriter sw = new StringWriter(jTemplatedHtml);
            HtmlTextWriter textWriter = new HtmlTextWriter(sw);

            ctrl.RenderControl(textWriter);

             return jTemplatedHtml.ToString();
        }

        private string JTemplateHtml
        {
            get 
            {
                if (Template == null)
                {
                    return "";
                }
                else
                {
                    Control c = new BasicItemTemplate();
                    // A new container is built on each read, so the template is instantiated and
                    // rendered again every time this property is used.
                    Template.InstantiateIn(c);
                    return GetControlHtml(c);
                }
            }
        }

        private static string SafeTrim(string val)
        {
            if (val == null)
                return "";
            else
                return val.Trim();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // E.g. "<b>" becomes "&openingAngledBrackets;b&closingAngledBrackets;", so the stored
            // value holds no raw angle brackets; this runs on every load, postbacks included.
            hfJTemplateHtml.Value = SafeTrim(JTemplateHtml)
                                   .Replace("<", "&openingAngledBrackets;")
                                   .Replace(">", "&closingAngledBrackets;");
        }

        public override void DataBind()
        {
            base.DataBind();
            this.hfDataSource.Value = this.DataSourceJsonString;
        }
    }
}
