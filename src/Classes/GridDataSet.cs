/*
 * Serializable containers for one page of grid data: column definitions, rows of cell values with
 * IDs, and paging numbers.
 */
using System;

namespace JTemplateTest.Classes
{
  [Serializable]
  public class GridRow
  {
    public int ID;

    public CellValue[] Values = new CellValue[0];
  }

  [Serializable]
  public class GridDataSet
  {
    public int PageNumber;

    public int PageIndex;

    public GridColumn[] Columns = new GridColumn[0];

    public GridRow[] Rows = new GridRow[0];
  }
}
