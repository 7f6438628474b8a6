/*
 * Serializable holder for a single string cell value, defaulting to an empty string.
 */
using System;

namespace JTemplateTest.Classes
{
    [Serializable]
    public class CellValue
    {
        public string Value = "";

        public CellValue()
        {
        }

        public CellValue(string cellValue)
        {
            Value = cellValue;
        }
    }
}
