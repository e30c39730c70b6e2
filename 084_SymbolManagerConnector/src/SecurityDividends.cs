/*
 * Holds one dividend record: its date, amount and taxation value, in public mutable fields.
 */
using System;
using zalneBex;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace SymbolManagerConnector
{
    public class SecurityDividends
    {
        /// <summary>
        /// Returns calneVo.UserInfo.Admin, whatever keyA and keyB are.
        /// </summary>
        internal static bool Ⴓ(int keyA, int keyB)
        {
            return calneVo.UserInfo.Admin;
        }

        public DateTime DividendDate;
        public double DividendAmount;
        public double Taxation;
    } // End SecurityDividends
} // End namespace
