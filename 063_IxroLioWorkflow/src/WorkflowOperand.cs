/*
 * Wraps one side of a workflow condition as a number that is read on demand from one of four
 * sources: a security's property, a strategy's property, another workflow item's property, or a
 * fixed custom value. m_sourceType picks the source, m_property holds the property key or the
 * literal value, and the two Guid fields pick which security or workflow is meant. GetValue
 * resolves the number and remembers it as PreviousValue, and ToString builds the display text that
 * HasValidData also uses. The operand can be saved to and rebuilt from a binary block, and a
 * rebuilt one holds no strategy, manager or owner until the Set methods supply them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IxroLio.Workflow
{
    using calneVo;

    using galdaLio;
    using galdaLio.Strategies;

    /// <summary>   
    /// Object that should replace double in Condition operator.
    /// </summary>
#region Class WorkflowOperand
    public class WorkflowOperand : IDisposable
    {
    #region Constructor
        /// <summary>
        /// Stores the three context references and leaves the source settings at their defaults: a
        /// custom value of NaN with empty Guids.
        /// </summary>
        public WorkflowOperand(ref StrategyContext strategy, ref WorkflowManager manager, ref WorkflowCondition owner)
            : base()
        {
            m_strategy = strategy;
            m_manager = manager;
            m_owner = owner;
        }

        /// <summary>
        /// Used to look up the source workflow by m_sourceWorkflowID, both for values and for
        /// display text.
        /// </summary>
        protected WorkflowManager m_manager;
        protected WorkflowCondition m_owner;
        /// <summary>
        /// Used only by ToString to find the source security; value lookups use the strategy passed
        /// to GetValue instead.
        /// </summary>
        protected StrategyContext m_strategy;

        /// <summary>
        /// Copies every field from rhs; the context objects are shared, not duplicated. A null rhs
        /// leaves the field defaults in place: a NaN custom value and empty Guids.
        /// </summary>
        public WorkflowOperand(ref WorkflowOperand rhs)
        {
            if (rhs != null)
            {
                m_strategy = rhs.m_strategy;
                m_manager = rhs.m_manager;
                m_owner = rhs.m_owner;
                m_sourceSecurityID = rhs.m_sourceSecurityID;
                m_sourceWorkflowID = rhs.m_sourceWorkflowID;
                m_property = rhs.m_property;
                m_previousValue = rhs.m_previousValue;
                m_sourceType = rhs.m_sourceType;
            } // if (rhs != null)

        } // WorkflowOperand()

        /// <summary>
        /// Used only by ReadBinaryReader, so a loaded operand has no context until SetStrategy,
        /// SetManager or SetOwner is called.
        /// </summary>
        private WorkflowOperand()
        {
            m_strategy = null;
            m_manager = null;
            m_owner = null;
        }

        // Serialization support.
        private WorkflowOperandProperty Proto_m_property
        {
            get
            {
                // With no property there is nothing to save, and the setter turns a null back into
                // a NaN custom value.
                if (m_property == null)
                    return null;

                switch (m_sourceType)
                {
                    case WorkflowItemSource.AssetsProperties: return new WorkflowOperandProperty((Security.Properties)m_property);
                    case WorkflowItemSource.CustomValue:
                        {
                            // A custom value that cannot be converted to double is saved as null,
                            // so on load it comes back as a NaN custom value.
                            try { return new WorkflowOperandProperty(Convert.ToDouble(m_property)); }
                            catch { return null; }
                        }
                    case WorkflowItemSource.StrategyProperties: return new WorkflowOperandProperty((StrategyContext.Properties)m_property);
                    case WorkflowItemSource.WorkflowsProperties: return new WorkflowOperandProperty((WorkflowItem.Properties)m_property);

                    // Any other source type is also saved as null and is lost on a round trip.
                    default:
                        return null;
                } // switch (m_sourceType)
            }
            set
            {
                if (value == null)
                {
                    m_sourceType = WorkflowItemSource.CustomValue;
                    m_property = double.NaN;
                    return;
                }

                // The source type comes from the property object, so saving and loading keep the
                // type and the key together.
                m_sourceType = value.ValueType;
                m_property = value.Value;
            }

        } // Proto_m_property

    #endregion

    #region Members

        protected System.Guid m_sourceSecurityID = Guid.Empty;
        public System.Guid SourceSecurityID
        {
            get { return m_sourceSecurityID; }
            set { m_sourceSecurityID = value; }
        }

        protected System.Guid m_sourceWorkflowID = Guid.Empty;
        public System.Guid SourceWorkflowID
        {
            get { return m_sourceWorkflowID; }
            set { m_sourceWorkflowID = value; }
        }

        /// <summary>
        /// Holds either an enum key for the chosen source or the literal number when the source is
        /// CustomValue; its runtime type must match m_sourceType or value lookups return NaN.
        /// </summary>
        protected object m_property = double.NaN;
        public object Property
        {
            get { return m_property; }
            set { m_property = value; }
        }

        protected double m_previousValue = double.NaN;
        public double PreviousValue { get { return m_previousValue; } }

        /// <summary>
        /// Equals, unlike ==, treats NaN as equal to NaN, so this is false exactly while no value
        /// has been recorded or the last lookup gave NaN.
        /// </summary>
        public bool IsPreviousValid { get { return !(double.NaN).Equals(m_previousValue); } }

        protected WorkflowItemSource m_sourceType = WorkflowItemSource.CustomValue;
        public WorkflowItemSource SourceType
        {
            get { return m_sourceType; }
            set { m_sourceType = value; }
        }

        public bool HasValidData { get { return GetHasValidData(); }  }



        /// <summary>
        /// A null strategy is ignored. If the strategy has a WorkflowExtension, its manager
        /// replaces the current one and the owner is kept; if not, both manager and owner are
        /// cleared, so workflow-sourced values then resolve to NaN.
        /// </summary>
        public virtual void SetStrategy(ref StrategyContext strategy)
        {
            if (strategy == null)
                return;

            m_strategy = strategy;

            WorkflowExtension owner = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
            if (owner != null)
                m_manager = owner.Manager;
            else
            {
                m_manager = null;
                m_owner = null;
            }

        } // SetStrategy(...)



        /// <summary>
        /// A null manager is ignored, so this can never clear the current manager.
        /// </summary>
        public virtual void SetManager(ref WorkflowManager manager)
        {
            if (manager == null)
                return;

            m_manager = manager;

        } // SetManager(...)


        public virtual void SetOwner(ref WorkflowCondition owner)
        {
            if (owner == null)
                return;

            m_owner = owner;
        }


        /// <summary>
        /// Sets the source type and the property key together through the serialization helper;
        /// null gives a NaN custom value.
        /// </summary>
        public void SetFromProperty(WorkflowOperandProperty property)
        {
            Proto_m_property = property;
        }

        // Get value.
        public virtual double GetValue(StrategyContext strategy)
        {
            // A null strategy returns NaN without touching PreviousValue.
            if (strategy == null)
                return double.NaN;

            double temp = INT_GetValue(ref strategy);

            // Every result is recorded, including NaN, which makes IsPreviousValid false until a
            // later lookup succeeds.
            m_previousValue = temp;

            return temp;
        }


        /// <summary>
        /// Clears the property to null rather than NaN, so INT_GetValue returns NaN and the display
        /// text is empty.
        /// </summary>
        public void SetDefault()
        {
            m_sourceSecurityID = Guid.Empty;
            m_sourceWorkflowID = Guid.Empty;
            m_property = null;
            m_previousValue = double.NaN;
            m_sourceType = WorkflowItemSource.CustomValue;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The text is empty whenever the source cannot be resolved. For example, a security
            // Guid missing from m_strategy gives "", and HasValidData reads that as false.
            switch (m_sourceType)
            {
                case WorkflowItemSource.AssetsProperties:
                    {
                        Security security = null;
                        if (m_strategy != null)
                            security = m_strategy.FindSecurity(m_sourceSecurityID);

                        if (security != null)
                        {
                            sb.Append(security.ToString());

                            if (m_property != null)
                                sb.Append('.')
                                    .Append(m_property);
                        }
                    }

                    break;

                case WorkflowItemSource.CustomValue:
                    {
                        if (m_property != null)
                        {
                            // The value is written with the invariant culture, so 1.5 shows as
                            // "1.5" whatever the current culture, and NaN shows as nothing.
                            double val = Convert.ToDouble(m_property);

                            if (!double.IsNaN(val))
                                sb.Append(val.ToString(CultureInfo.InvariantCulture));
                        }
                    }

                    break;

                case WorkflowItemSource.StrategyProperties:
                    {
                        // The property name is shown as stored, with no lookup, so this case is
                        // never empty while m_property is set.
                        sb.Append(m_property);
                    }

                    break;

                case WorkflowItemSource.WorkflowsProperties:
                    {
                        WorkflowItem workflow = null;
                        if (m_manager != null)
                            m_manager.Items.TryGetValue(m_sourceWorkflowID, out workflow);

                        if (workflow != null)
                        {
                            sb.Append(workflow.Name);

                            if (m_property != null)
                                sb.Append('.')
                                    .Append(m_property);
                        }
                    }

                    break;

                default:
                    break;
            }

            return sb.ToString();
        }


        /// <summary>
        /// Appends the last recorded value in invariant culture after the plain text, so it
        /// reflects the latest GetValue call, not a fresh lookup.
        /// </summary>
        public string ToString(bool withValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder()
                .Append(ToString());

            if (withValue)
                sb.Append("")
                    .Append(m_previousValue.ToString("", CultureInfo.InvariantCulture))
                    .Append("");

            return sb.ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns NaN for a null strategy, a null property, an unknown source type, a missing
        /// security or workflow, a null property reading, and any exception thrown by the key cast,
        /// the map lookup or the conversion.
        /// </summary>
        protected virtual double INT_GetValue(ref StrategyContext strategy)
        {
            if (strategy == null)
                return double.NaN;

            if (m_property == null)
                return double.NaN;

            object theValue;
            WorkflowItem fromItem;

            switch (m_sourceType)
            {
                case WorkflowItemSource.AssetsProperties:
                    {
                        // The security is looked up in the strategy passed in, not in m_strategy.
                        Security security = strategy.FindSecurity(m_sourceSecurityID);

                        if (security == null)
                            return double.NaN;

                        try
                        {
                            Security.Properties property = (Security.Properties)m_property;
                            // PropertiesMap maps each key to a getter, which is invoked here to
                            // read the current value.
                            theValue = security.PropertiesMap[property]();
                            if (theValue == null)
                                return double.NaN;

                            return Convert.ToDouble(theValue);

                        } catch { return double.NaN; }
                    }

                case WorkflowItemSource.StrategyProperties:
                    { 
                        try
                        {
                            StrategyContext.Properties property = (StrategyContext.Properties)m_property;
                            theValue = strategy.PropertiesMap[property]();
                            if (theValue == null)
                                return double.NaN;

                            return Convert.ToDouble(theValue);

                        } catch { return double.NaN; }
                    }

                case WorkflowItemSource.CustomValue:
                    {
                        try { return Convert.ToDouble(m_property); }
                        catch { return double.NaN; }
                    }

                case WorkflowItemSource.WorkflowsProperties:
                    { 
                        fromItem = null;
                        // Workflows come from m_manager, so a loaded operand with no manager set
                        // resolves this case to NaN.
                        if (m_manager != null)
                            m_manager.Items.TryGetValue(m_sourceWorkflowID, out fromItem);

                        if (fromItem == null)
                            return double.NaN;

                        try
                        {
                            theValue = fromItem.PropertiesMap[(WorkflowItem.Properties)m_property]();
                            if (theValue == null)
                                return double.NaN;

                            return theValue.ConvertToDouble();

                        } catch { return double.NaN; }
                    }

                default: { } break;
            }

            return double.NaN;
        }

        protected virtual bool GetHasValidData()
        {
            // Valid means the display text has something besides whitespace. For example, a custom
            // value of 2 gives "2" and is valid, while a NaN custom value or an unresolved
            // workflow gives "" and is not.
            return !string.IsNullOrEmpty(ToString(false).Trim());
        }



    #endregion

    #region IDisposable Support
        private bool disposedValue = false;
        
        /// <summary>
        /// Only drops the context references, once; the source settings and the recorded value are
        /// kept.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (m_strategy != null)
                    m_strategy = null;

                if (m_manager != null)
                    m_manager = null;

                m_owner = null;

                disposedValue = true;
            }
        }

         // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        
    #endregion

    #region Serialization support

        private const Int32 MAGIC_NUMBER = 0x1D95D896;
        private const Int32 BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Writes the record into a private memory buffer first and then hands the whole buffer to
        /// LoadSave.Write, and ReadBinaryReader reads it back as one block. Layout: magic Int32,
        /// version Int32, source type Int32, 16 Guid bytes for the security, 16 for the workflow,
        /// the previous value as a double, then the property.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (var temp_ms = new MemoryStream())
            using (var temp_bw = new BinaryWriter(temp_ms))
            {
                // Binary writer version == 1.
                temp_bw.Write(MAGIC_NUMBER); // Magic number for checking.
                temp_bw.Write(BINARYWRITER_VERSION); // v1.
                {
                    temp_bw.Write((Int32)m_sourceType);
                    // Guid.ToByteArray always returns 16 bytes, which matches the ReadBytes(16)
                    // calls on load.
                    temp_bw.Write(m_sourceSecurityID.ToByteArray());
                    temp_bw.Write(m_sourceWorkflowID.ToByteArray());
                    temp_bw.Write(m_previousValue);
                    SerializationSupport.Write(temp_bw, Proto_m_property);
                }

                LoadSave.Write(bw, temp_ms);
            }
        }


        internal static WorkflowOperand ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (var ms = new MemoryStream())
            { 
                // LoadSave.Read copies one saved block into ms, and the seek rewinds it so the
                // fields are read from the start.
                LoadSave.Read(br, ms);

                ms.Seek(0, SeekOrigin.Begin);

                using (var temp_br = new BinaryReader(ms))
                {
                    // Check for the magic number, should always be here.
                    Int32 magic = temp_br.ReadInt32();
                    // A block that does not start with the magic number returns null instead of an
                    // operand.
                    if (magic != MAGIC_NUMBER)
                        return null; // Return if magic number is invalid.

                    // The version is read only to move past it; every block is parsed with the
                    // version 1 layout.
                    temp_br.ReadInt32(); // Binary writer version.

                    WorkflowOperand workflow_condition = new WorkflowOperand();
                    {
                        // Binary writer version == 1.
                        workflow_condition.m_sourceType = (WorkflowItemSource)temp_br.ReadInt32();
                        workflow_condition.m_sourceSecurityID = new Guid(temp_br.ReadBytes(16));
                        workflow_condition.m_sourceWorkflowID = new Guid(temp_br.ReadBytes(16));
                        workflow_condition.m_previousValue = temp_br.ReadDouble();
                        // Set through the property so the source type recorded with the property
                        // overrides the one read above.
                        workflow_condition.Proto_m_property = SerializationSupport.ReadWorkflowOperandProperty(temp_br);

                        // Resets to avoid conflicts.
                        workflow_condition.m_previousValue = double.NaN;
                    }

                    return workflow_condition;

                } // using (temp_br)
            } // using (ms)
        }

    #endregion

    
    } // class WorkflowOperand
#endregion
}
