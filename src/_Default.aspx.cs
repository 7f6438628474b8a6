/*
 * On the first request only, fetches customers and binds them to the jtemplate control; postbacks
 * skip this.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JTemplateTest.WebServices;
using JTemplateTest.Classes;

namespace JTemplateTest
{
    public partial class _Default : System.Web.UI.Page 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GridDataSet cus = new CustomerService().GetCustomers(12, 0, "FirstName", "Asc");
                
                // DataSource must be assigned before DataBind, which copies the serialized JSON
                // into the control's hidden field.
                jtemplate.DataSource = cus;
                jtemplate.DataBind();
            }
        }
    }
}
