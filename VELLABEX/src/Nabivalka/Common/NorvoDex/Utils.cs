/*
 * Converts a list of objects into a DataTable named "gridTable", with one column per property
 * TypeDescriptor reports for T and one row per item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using VELLABEX.Nabivalka.Common.CustomPrintModule;
using VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2;
using System.ComponentModel;

namespace VELLABEX.Nabivalka.Common.NorvoDex
{
	public class Utils
	{
        public static DataTable ToDataTable<T>(IList<T> list)
        {
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            table.TableName = "gridTable";

            for (int i = 0; i < propertyDescriptorCollection.Count; i++)
            {
                PropertyDescriptor propertyDescriptor = propertyDescriptorCollection[i];
                // Nullable property types are unwrapped because DataTable columns cannot be
                // Nullable<T>; null values are stored as DBNull instead.
                table.Columns.Add(propertyDescriptor.Name, Nullable.GetUnderlyingType(propertyDescriptor.PropertyType) ?? propertyDescriptor.PropertyType);
            }

            // One buffer is reused for every row. Rows.Add copies its values into the new row, so
            // overwriting the buffer on the next pass leaves earlier rows intact.
            object[] values = new object[propertyDescriptorCollection.Count];
            foreach (T item in list)
            {
                for (int i = 0; i < values.Length; i++)
                    values[i] = propertyDescriptorCollection[i].GetValue(item) ?? DBNull.Value;

                table.Rows.Add(values);
            }
            return table;
        }


	}
}
