using galdaLio;
using galdaLio.Strategies;
using System;
using System.IO;

namespace IxroLio.Workflow
{
	/// <summary>
	/// Represents property for binary operation in <see cref="WorkflowOperatorAware"/>
	/// </summary>
	public class WorkflowOperandProperty
	{
		private const int MAGIC_NUMBER = 213219874, BINARYWRITER_VERSION = 1;

		/// <summary>
		/// NaN marks an operand whose custom value was never set.
		/// </summary>
		private double m_customValue = double.NaN;
		private Security.Properties m_securityProperty = Security.Properties.Ask;
		private StrategyContext.Properties m_strategyProperty = StrategyContext.Properties.AtNow_AssetCurrency;
		private WorkflowItem.Properties m_workflowProperty = WorkflowItem.Properties.Active;

		private WorkflowItemSource m_valueType = WorkflowItemSource.CustomValue;

		/// <summary>
		/// Defines property for finantial instrument
		/// </summary>
		/// <param name="key"></param>
		public WorkflowOperandProperty(Security.Properties key)
		{
			this.SecurityProperty = key;
		}

		/// <summary>
		/// Defines property for strategy
		/// </summary>
		/// <param name="key"></param>
		public WorkflowOperandProperty(StrategyContext.Properties key)
		{
			this.StrategyProperty = key;
		}

		/// <summary>
		/// Defines property for workflow
		/// </summary>
		/// <param name="key"></param>
		public WorkflowOperandProperty(WorkflowItem.Properties key)
		{
			this.WorkflowProperty = key;
		}

		/// <summary>
		/// Defines property with custom values
		/// </summary>
		/// <param name="value"></param>
		public WorkflowOperandProperty(double value)
		{
			CustomValue = value;
		}

		/// <summary>
		/// Used only by ReadBinaryReader, which fills every field itself.
		/// </summary>
		private WorkflowOperandProperty() { }

		/// <summary>
		/// Gets or sets type of property
		/// </summary>
		public WorkflowItemSource ValueType
		{
			get => m_valueType;
			set => m_valueType = value;
		}

		/// <summary>
		/// Gets or sets <see cref="Security.Properties"/> for <see cref="WorkflowOperatorAware"/>
		/// </summary>
		public Security.Properties SecurityProperty
		{
			get => this.m_securityProperty;
			set
			{
				this.m_securityProperty = value;
				// Each setter also switches ValueType, so the operand's kind always follows the
				// last value assigned.
				this.ValueType = WorkflowItemSource.AssetsProperties;
			}
		}

		/// <summary>
		/// Gets or sets <see cref="StrategyContext.Properties"/> for <see cref="WorkflowOperatorAware"/>. <seealso cref="WorkflowItem"/>
		/// </summary>
		public StrategyContext.Properties StrategyProperty
		{
			get => this.m_strategyProperty;
			set
			{
				this.m_strategyProperty = value;
				this.ValueType = WorkflowItemSource.StrategyProperties;
			}
		}

		/// <summary>
		/// Gets or sets <see cref="WorkflowItem.Properties"/> for <see cref="WorkflowOperatorAware"/>. <seealso cref="WorkflowItem"/> 
		/// </summary>
		public WorkflowItem.Properties WorkflowProperty
		{
			get => this.m_workflowProperty;
			set
			{
				this.m_workflowProperty = value;
				this.ValueType = WorkflowItemSource.WorkflowsProperties;
			}
		}

		/// <summary>
		/// Gets or sets custom variable for <see cref="WorkflowOperatorAware"/>
		/// </summary>
		public double CustomValue
		{
			get => this.m_customValue;
			set
			{
				this.m_customValue = value;
				this.ValueType = WorkflowItemSource.CustomValue;
			}
		}

		/// <summary>
		/// Gets value of <see cref="CustomValue"/>, <see cref="StrategyProperty"/>, <see cref="SecurityProperty"/> or <see cref="WorkflowProperty"/> depends on
		/// <see cref="ValueType"/> for <see cref="WorkflowOperatorAware"/>
		/// </summary>
		public object Value
		{
			get
			{
				switch(ValueType)
				{
					case WorkflowItemSource.CustomValue:
						return this.m_customValue;
					case WorkflowItemSource.StrategyProperties:
						return this.m_strategyProperty;
					case WorkflowItemSource.AssetsProperties:
						return this.m_securityProperty;
					case WorkflowItemSource.WorkflowsProperties:
						return this.m_workflowProperty;
					// A ValueType outside the four known kinds, for instance one cast from a
					// stored int, yields null.
					default:
						return null;
				}
			}
		}

		#region Store/Load

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null)
				return;
			// All fields go into a private buffer first and are handed to the outer writer as one
			// block, so the reader can take the whole block before parsing it.
			using(MemoryStream ms = new MemoryStream())
				using(BinaryWriter mbw = new BinaryWriter(ms))
				{
					// Field order here must match ReadBinaryReader exactly: marker, version, kind,
					// the three property keys as ints, then the custom value as a double.
					mbw.Write(MAGIC_NUMBER);
					mbw.Write(BINARYWRITER_VERSION);
					mbw.Write((int)this.ValueType);
					// All four values are stored whatever the kind, so switching ValueType after
					// loading still finds the other values intact.
					mbw.Write((int)this.m_securityProperty);
					mbw.Write((int)this.m_strategyProperty);
					mbw.Write((int)this.m_workflowProperty);
					mbw.Write(this.m_customValue);
					calneVo.LoadSave.Write(bw, ms);
				}
		}

		internal static WorkflowOperandProperty ReadBinaryReader(BinaryReader br)
		{
			if(br == null)
				return null;
			WorkflowOperandProperty result;
			using(var ms = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, ms);
				ms.Seek(0, SeekOrigin.Begin);
				using(BinaryReader mbr = new BinaryReader(ms))
				{

					// A block without the leading marker yields null rather than a partly read
					// operand; the inner block has already been consumed from the outer reader
					// either way.
					if(mbr.ReadInt32() != MAGIC_NUMBER)
						return null;

					// The version is read only to advance past it; every block is decoded with the
					// single layout written by SaveBinaryWriter.
					mbr.ReadInt32(); // version

					// The object initializer writes the fields directly, so ValueType keeps the
					// stored kind; assigning through the property setters would overwrite it with
					// each setter's own kind.
					result = new WorkflowOperandProperty()
					{
						ValueType = (WorkflowItemSource)mbr.ReadInt32(),
						m_securityProperty = (Security.Properties)mbr.ReadInt32(),
						m_strategyProperty = (StrategyContext.Properties)mbr.ReadInt32(),
						m_workflowProperty = (WorkflowItem.Properties)mbr.ReadInt32(),
						m_customValue = mbr.ReadDouble(),
					};
				}
			}
			return result;
		}

		#endregion Store/Load
	}
}
