// Stand-in for the BelveNex host program: the dataset type of step variables.
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Types
{
    /// <summary>A table of named columns; each row holds one value a column.</summary>
    public class DataSet
    {
        public DataSet(string[] columns) { Columns = columns; }

        /// <summary>The column names, in order.</summary>
        public string[] Columns { get; }

        /// <summary>The rows added so far.</summary>
        public List<object[]> Rows { get; } = new List<object[]>();

        /// <summary>A row of this dataset holding the values given, one a column.</summary>
        public object[] CreateRow(params object[] values)
        {
            if (values.Length != Columns.Length) throw new ArgumentException("A row needs " + Columns.Length + " values, not " + values.Length + ".");
            return values;
        }
    }
}
