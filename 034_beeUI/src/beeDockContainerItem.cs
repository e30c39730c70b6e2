/*
 * Gives a DotNetBar dock container item a GUID identity that is never empty and that also sets the
 * item's Name. Every constructor routes its GUID through the property setter, so the naming rule
 * applies no matter which overload is used.
 */
using DevComponents.DotNetBar;
using System;

namespace beeUI
{
    public partial class beeDockContainerItem : DockContainerItem
    {
        private Guid _guid = Guid.Empty;
        public Guid GUID
        {
            get { return this._guid; }
            // Assigning this property also renames the item, so any name set earlier is replaced.
            set { this.SetGUID(value); }
        }

        public beeDockContainerItem()
            : base()
        {
            this.GUID = Guid.NewGuid();
        }

        public beeDockContainerItem(string sName)
            : base(sName)
        {
            this.GUID = Guid.NewGuid();
        }

        public beeDockContainerItem(string sName, string ItemText)
            : base(sName, ItemText)
        {
            this.GUID = Guid.NewGuid();
        }

        /// <summary>
        /// Passing Guid.Empty here still produces a fresh GUID, because SetGUID substitutes one.
        /// </summary>
        public beeDockContainerItem(Guid guid) : base()
        {
            this.GUID = guid;
        }

        public beeDockContainerItem(string sName, Guid guid) : base(sName)
        {
            if (guid != Guid.Empty)
                this.GUID = guid;
            else
                this.GUID = Guid.NewGuid();
        }

        public beeDockContainerItem(string sName, string ItemText, Guid guid) : base(sName, ItemText)
        {
            if (guid != Guid.Empty)
                this.GUID = guid;
            else
                this.GUID = Guid.NewGuid();
        }

        private void SetGUID(Guid e)
        {
            if (e != Guid.Empty)
                this._guid = e;
            else
                this._guid = Guid.NewGuid();
            // This overwrites sName given to the base constructor, so the Name always reads
            // "ContainerItem" followed by the GUID text.
            this.Name = "ContainerItem" + this._guid.ToString();
        }
    }
}
