using System;

namespace galdaLio
{
    public partial class Security
    {
        /// <summary>
        /// In no file; read by the legs grids of 047/050/053/060: true once the expiry date has passed.
        /// MinValue, MaxValue and 1970 mean no expiry, as in UpdateGridRow.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                DateTime date = ExpiryDate;
                return date != DateTime.MinValue && date != DateTime.MaxValue && date.Year != 1970 && date.Date < DateTime.Today;
            }
        }
    }
}
