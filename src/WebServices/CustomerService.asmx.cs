/*
 * Script-callable web service that pages and sorts a per-session customer list into a GridDataSet
 * and edits single customers in place. Both methods read the list through CustomerTable. Until
 * UpdateCustomer writes the array back into the session, CustomerTable falls back to a built-in
 * seed of 16 customers; after that, later calls see the edited array.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Script.Services;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Linq.Dynamic;
using JTemplateTest.Classes;

namespace JTemplateTest.WebServices
{
  [WebService(Namespace = "http://tempuri.org/")]
  [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
  [ToolboxItem(false)]
  [ScriptService]
  public class CustomerService : WebService
  {
    Customer[] CustomerTable
    {
      // When the session holds no array, a fresh seed array is built on every read, so edits to it
      // are lost unless it is assigned back through the setter.
      get { return Session["CustomerTable"] as Customer[] ?? new Customer[]{
						new Customer(1, "Alan", "Brook", "alan0@mail.example"),
						new Customer(2, "Bella", "Carter", "bella0@mail.example"),
						new Customer(3, "Chris", "Dunmore", "chris2@mail.example"),
						new Customer(4, "Dora", "Ellison", "dora0@mail.example"),
						new Customer(5, "Evan", "Fairley", "evan1@mail.example"),
						new Customer(6, "Fiona", "Garner", "fiona0@mail.example"),
						new Customer(7, "Gina", "Holt", "gina0@mail.example"),
						new Customer(8, "Hazel", "Garner", "hazel0@mail.example"),
						new Customer(9, "Ivan", "Garner", "ivan1@mail.example"),
						new Customer(10, "Jonas", "Irving", "jonas0@mail.example"),
						new Customer(11, "Karl", "Jessop", "karl0@mail.example"),
						new Customer(12, "Leon", "Kendrick", "leon2@mail.example"),
						new Customer(13, "Chris", "Lowther", "chris3@mail.example"),
						new Customer(14, "Mira", "Norcott", "mira0@mail.example"),
						new Customer(15, "Nora", "Oakes", "nora1@mail.example"),
						new Customer(16, "Olga", "Pendry", "olga0@mail.example")
					};}
      set { Session["CustomerTable"] = value; }
    }

    [WebMethod(EnableSession = true), ScriptMethod]
    public GridDataSet GetCustomers(int pageSize, int pageIndex, string sortColumn, string sortDirection)
    {
      GridDataSet result = new GridDataSet()
      {
        Columns = new GridColumn[]{
					new GridColumn(){ColumnName = "FirstName", ColumnTitle = "First Name"},
					new GridColumn(){ColumnName = "LastName", ColumnTitle = "Last Name"},
					new GridColumn(){ColumnName = "Email", ColumnTitle = "Email"}
				}
      };

      // PageNumber holds the page count: 16 customers at pageSize 5 gives ceil(3.2) = 4, and a
      // pageSize of zero throws DivideByZeroException.
      result.PageNumber = (int)Math.Ceiling((decimal)CustomerTable.Length / pageSize);
      if (result.PageNumber > 0)
      {
        // An index past the end is clamped to the last page, so pageIndex 9 with 4 pages yields 3.
        if (pageIndex < result.PageNumber)
        {
          result.PageIndex = pageIndex;
        }
        else
        {
          result.PageIndex = result.PageNumber - 1;
        }
      }
      // Covers a negative pageIndex and an empty table, where PageNumber is 0 and the clamp above
      // is skipped.
      if (result.PageIndex < 0) result.PageIndex = 0;

      string[] sortableColumns = new string[] { "ID", "FirstName", "LastName", "Email" };
      // Only these names reach the dynamic ordering string, matched case-insensitively; an unknown
      // or null sortColumn falls back to FirstName.
      string orderColumn = sortableColumns.FirstOrDefault(c => string.Equals(c, sortColumn, StringComparison.OrdinalIgnoreCase)) ?? "FirstName";
      // Any other direction, null included, sorts ascending.
      string orderDirection = string.Equals(sortDirection, "desc", StringComparison.OrdinalIgnoreCase) || string.Equals(sortDirection, "descending", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";

      IQueryable<Customer> customers = CustomerTable.AsQueryable().OrderBy(orderColumn + " " + orderDirection);
      // Page 3 at size 5 skips 15 and takes the remaining 1 of 16.
      customers = customers.Skip(result.PageIndex * pageSize).Take(pageSize);
      List<GridRow> rows = new List<GridRow>();
      foreach (Customer customer in customers)
      {
        // Each row's cells follow the Columns order above, while the ID is kept outside the cells.
        rows.Add(new GridRow()
        {
          ID = customer.ID,
          Values = new CellValue[]{
						new CellValue(customer.FirstName),
						new CellValue(customer.LastName),
						new CellValue(customer.Email)
					}
        });
      }
      result.Rows = rows.ToArray();

      return result;
    }

    [WebMethod(EnableSession = true), ScriptMethod]
    public void UpdateCustomer(int id, string firstName, string lastName, string email)
    {
      Customer[] data = CustomerTable;
      var row = data.Where(o => o.ID == id).FirstOrDefault();
      if (row != null)
      {
        row.FirstName = firstName;
        row.LastName = lastName;
        row.Email = email;
        // Rows are changed in place, and storing the array puts the seed into the session on the
        // first edit so the change persists.
        CustomerTable = data;
      }
      else
      {
        throw new ArgumentException("Invalid cutomer id parameter.");
      }
    }


  }
}
