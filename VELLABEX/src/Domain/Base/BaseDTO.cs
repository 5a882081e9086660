using System;

namespace VELLABEX.Domain.Base
{
    public class BaseDTO
    {
        /// <summary>
        /// Stands for a NULL id read from the database.
        /// </summary>
        public static readonly int Int_NullValue = int.MinValue;

        /// <summary>
        /// Marks a date that is not set, beside DateTime.MinValue.
        /// </summary>
        public static readonly DateTime DateTime_NullValue = DateTime.MaxValue;
    }
}
