/*
 * Opens a dialog for the security whose id is stored in a grid cell's row tag, and declares the
 * record types, id filter, button editor and column enum that the grid editing code uses.
 * ShowCellDialog checks, in order, the primary connection, the cell, its row and its panel before
 * it reads the id. Any failed check returns false without showing anything. CacheEntry keeps
 * optional include and exclude id sets that are created on first add. The two static colors are
 * set once, when the class is first initialized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// Set once by the static initializer and not marked readonly, so code elsewhere in the
        /// partial class may reassign it.
        /// </summary>
        private static Color currentColor = SymbolManager2.Resources.Forms.FrmDataLogin.GetStateColor('Ϫ', 960);
        /// <summary>
        /// Read-only after static initialization.
        /// </summary>
        private static readonly Color defaultColor = SecurityGridPanel.GetStatusColor('ņ', 334);

        /// <summary>
        /// Returns true only when a dialog was shown and closed with DialogResult.OK; every failed
        /// precondition returns false without creating a form.
        /// </summary>
        public static bool ShowCellDialog(GridCell cell)
        {
            // The null check comes before the state query so that the query is never given a
            // missing connection.
            if (AppSettings.ConnectionPrimary == null)
                return false;

            // Any state other than Open, such as Closed or Connecting, makes the method return
            // false instead of opening a form that would need the database.
            if (UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 297, 310) != ConnectionState.Open)
                return false;

            if (cell == null)
                return false;

            // A cell that is not attached to a row has no tag to read an id from.
            if (OptionSettingsForm.GetGridRow<GridCell>(cell, 'è', 202) == null)
                return false;

            if (ComboEditHelper.GetGridPanel<GridElement>(cell, '˺', 698) == null)
                return false;

            int security_id;
            // Unboxing a null tag throws NullReferenceException, and a tag that is not a boxed int
            // throws InvalidCastException; both are caught and mapped to -1.
            try
            {
                security_id = (int)FormTicks.GetTag<GridElement>(OptionSettingsForm.GetGridRow<GridCell>(cell, '\u000B', 41), 98, 28);
            }
            catch
            {
                security_id = -1;
            }

            // Ids must be positive, so a caught failure (-1), zero or a negative tag all return
            // false here.
            if (security_id < 1)
                return false;

            FuturesForm fbu = new FuturesForm(security_id);
            // The finally block disposes the form whether ShowDialog returns normally or throws,
            // because a modal form is not disposed automatically when it closes.
            try
            {
                return fbu.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                fbu?.Dispose();
            }
        }

        private sealed class ItemRecord
        {
            public int Label2;
            public int Id;
            public double Category;
            public int Quantity;
            public double Code;
            public int Status;
        }

        private sealed class OrderSnapshot
        {
            public int Id;
            public int RefId;
            public int TypeId;
            public double Value;
            public int Count;
            public int Code;
            public double Factor;
            public int Index;
            public int Flags;
            public int LinkId;
            public double Price;
            public double Weight;
            public int StatusId;
            public int SectorId;
            public int IndustryId;
            public int GroupId;
        }

        private class CommissionRecordBase
        {
            public int Code;
            public string Label2;
            public double Amount;
            public string Note;
            public int Id;
            public string Title;
            public string Remark;
        }

        private sealed class ContractRecord
        {
            public int Id;
            public string Name;
            public string Description;
            public int OwnerId;
            public string Code;
            public int ExchangeId;
            public string StartPrice;
            public string EndPrice;
            public int TickPrice;
        }

        private class DetailRecord
        {
            public int Id;
            public string Name;
            public int ParentId;
            public string Code;
            public string Description;
            public int ExchangeId;
            public string Region;
            public string StartPrice;
            public string EndPrice;
            public int TickPrice;
        }

        private sealed class MappedRecord
        {
            public int Id;
            public string Name;
            public int MappedId;
        }

        private sealed class CommissionRecord : CommissionRecordBase
        {
            public int TypeId;
            public int? LinkedId;
            public double Rate;
            /// <summary>
            /// Starts as true on every new instance, unlike the separate Enabled field below, which
            /// defaults to false.
            /// </summary>
            public bool IsEnabled = true;
            public double Factor;
            public int Number;
            public bool Enabled;
        }

        private sealed class AccountRecord
        {
            public string Name;
            public string Code;
            public int Id;
            public int TypeId;
            public int OwnerId;
            public int GroupId;
            public string Description;
        }

        private sealed class ListingDetails : DetailRecord
        {
            public int OwnerId;
            public int Position;
            public string Value;
        }

        private sealed class RecordSummary
        {
            public int Id;
            public int Count;
            public string Name;
            public int OwnerId;
            public string Content;
            public int Position;
        }

        /// <summary>
        /// Each id set stays null until the first id is added, so readers should use the Has
        /// methods instead of touching the fields directly.
        /// </summary>
        public sealed class CacheEntry
        {
            public HashSet<int> IncludedIds;
            public bool IsActive;
            public HashSet<int> ExcludedIds;

            /// <summary>
            /// Treats a null set and an empty set the same way: both give false.
            /// </summary>
            public bool HasIncludedIds()
            {
                if (IncludedIds == null)
                    return false;

                return IncludedIds.Count > 0;
            }

            public bool HasExcludedIds()
            {
                if (ExcludedIds == null)
                    return false;

                return ExcludedIds.Count > 0;
            }

            /// <summary>
            /// Creates the set on first use; adding an id that is already present leaves the set
            /// unchanged, because HashSet ignores duplicates.
            /// </summary>
            public void AddIncluded(int id)
            {
                if (IncludedIds == null)
                    IncludedIds = new HashSet<int>();

                IncludedIds.Add(id);
            }

            public void AddExcluded(int id)
            {
                if (ExcludedIds == null)
                    ExcludedIds = new HashSet<int>();

                ExcludedIds.Add(id);
            }
        }

        public sealed class SecurityRecord
        {
            public int Id;
            public string Title;
            public int Width;
            public string Description;
            public DateTime? LastUpdated;
            public int Order;
            public CacheEntry Filter;
            public string Prefix;
            public int Precision;
            public string Format;
            public string Label;
            public int Depth;
            public bool IsVisible;
            public int Offset;
            public string Tag;
            public int Limit;
            public string Owner;
            public bool IsReadOnly;
            public bool IsLocked;
            /// <summary>
            /// Both width bounds start at 1 instead of 0.
            /// </summary>
            public double MinWidth = 1;
            public double MaxWidth = 1;
        }

        /// <summary>
        /// Grid cell editor shown as a button, with its style, blue color table and resource text
        /// applied in the constructor.
        /// </summary>
        public sealed class DetailsButtonControl : GridButtonXEditControl
        {
            public DetailsButtonControl()
            {
                OptionSettingsForm.SetPopupStyle<PopupItemControl>(this, eDotNetBarStyle.OfficeMobile2014, 676, 'ʽ');
                BrokerCostsWizardForm.SetColorTable<ButtonX>(this, eButtonColor.Blue, 741, 'ʂ');
                Text = SymbolManager2.Resources.Forms.Common.ResourceText25();
            }
        }

        private sealed class FilterHolder
        {
            public CacheEntry Filter;

            /// <summary>
            /// Returns the stored Filter field regardless of the id and entry passed in, so it
            /// gives null until Filter is assigned.
            /// </summary>
            internal CacheEntry GetFilter(int id, CacheEntry entry)
            {
                return Filter;
            }
        }

        /// <summary>
        /// Members are numbered 0 through 18 with no gaps, so each value matches its declared
        /// position; inserting or reordering members shifts the numbers of every member after the
        /// change.
        /// </summary>
        public enum SecuritiesColumns
        {
            DETAILS = 0,
            NAME = 1,
            ISIN = 2,
            EXPIRY = 3,
            POINT_VALUE = 4,
            LOT_SIZE = 5,
            CATEGORY = 6,
            MARKET = 7,
            SECTOR = 8,
            CURRENCY = 9,
            TICK = 10,
            USE_BIDASK = 11,
            OWNER = 12,
            CATEGORY_ID = 13,
            MARKET_ID = 14,
            SECTOR_ID = 15,
            CURRENCY_ID = 16,
            TICK_ID = 17,
            TOTAL_RETURN = 18
        }
    }
}
