/*
 * Loads the distinct special-mark resolutions from SQLite and reorders them into a fixed set of
 * twelve slots. GetSpecialMarksResolution reads and trims the values, then hands them to
 * SortResolutions. SortResolutions walks a preset key sequence and, for each key, picks the first
 * loaded value that contains it. A value's position in the result, not its content, tells which
 * slot it fills.
 */
using VELLABEX.Domain.Base;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace VELLABEX.Nabivalka.Common.NorvoDex
{
    public class SpecalMarkDBForDict : ISpecialMarkForDict
    {
        private readonly string _connStr;

        public SpecalMarkDBForDict(string connStr)
        {
            _connStr = connStr;
        }
        
        public List<string> GetSpecialMarksResolution()
        {
           List<string> res = new List<string>();

            string SQL = "SELECT distinct(resolution) FROM tblVELLABEXSpecialMark order by resolution asc";
            using (SQLiteConnection conn = new SQLiteConnection(_connStr))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(SQL, conn))
                using (SQLiteDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleResult))
                {
                    while (reader.Read())
                    {
                        // Null resolutions are skipped. Trimming happens after DISTINCT, so values
                        // that differ only in padding can both appear, but Find below only ever
                        // returns the first.
                        if (!reader.IsDBNull(0))
                            res.Add(reader.GetString(0).Trim());                        
                    }
                }                
            }
            return SortResolutions(res);
        }

        private List<string> SortResolutions(List<string> list)
        {
            // The keys fix the output order, and the values are the substrings searched for.
            SortedList<int, string> sortRes = new SortedList<int, string>();
            sortRes.Add(1, "2.1");
            sortRes.Add(2, "2.2");
            sortRes.Add(3, "2.3");
            sortRes.Add(4, "2.4");
            sortRes.Add(5, "2.5");
            sortRes.Add(6, "2.6");
            sortRes.Add(7, "2.7");
            sortRes.Add(8, "2.8");
            sortRes.Add(9, "2.9");
            sortRes.Add(10, "2.10");
            sortRes.Add(11, "Список 1");
            sortRes.Add(12, "Список 2");

            List<string> newList = new List<string>();
            
            foreach(KeyValuePair<int, string> pair in sortRes)
            {
                // Matches by substring not followed by a digit, so 2.10 doesn't fill the 2.1 slot,
                // and takes the first hit in the list's ascending order.
                string res = list.Find(item => Regex.IsMatch(item, Regex.Escape(pair.Value) + @"(?!\d)"));
                // A slot with no matching value gets null, so the result always has twelve
                // entries. Loaded values that match no key are dropped.
                newList.Add(res);
            }
            return newList;
        }
    }
}
