/*
 * Extension methods save and load workflow objects on a binary stream, putting a boolean null flag
 * before each object: true means null and nothing follows, while false means the object's own
 * SaveBinaryWriter output follows. Each Read method takes that flag and then hands off to the
 * type's static ReadBinaryReader, so objects must be read back in the order they were written. A
 * null writer means nothing is written, and a null reader makes a Read method return null without
 * consuming anything. The remaining generic helpers each pass one property access, assignment or
 * call straight through to their first argument.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace IxroLio.Workflow
{
	public static class SerializationSupport
	{
		public static void Write(this BinaryWriter bw, WorkflowCondition t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				// Writing only the true flag keeps the stream in step with ReadWorkflowCondition,
				// which reads just that flag for a null and returns; leaving it out would shift
				// every field that follows.
				bw.Write(true);
				return;
			}
			// The false flag has to come before the payload because the reader checks the flag
			// first and only then calls WorkflowCondition.ReadBinaryReader.
			bw.Write(false);
			t.SaveBinaryWriter(bw);
		}

		public static void Write(this BinaryWriter bw, WorkflowExecutor t)
		{
			if (bw == null)
			{
				return;
			}
			if (t == null)
			{
				bw.Write(true);
				return;
			}
			bw.Write(false);
			t.SaveBinaryWriter(bw);
		}

		/// <summary>
		/// Reads back what Write(WorkflowOperandProperty) produces: one boolean flag, then, only
		/// when it is false, the property's own encoding.
		/// </summary>
		internal static WorkflowOperandProperty ReadWorkflowOperandProperty(this BinaryReader b)
		{
			if (b == null)
			{
				return null;
			}
			if (b.ReadBoolean())
			{
				return null;
			}
			return WorkflowOperandProperty.ReadBinaryReader(b);
		}

		internal static void Write(this BinaryWriter b, WorkflowOperandProperty e)
		{
			if (b == null)
			{
				return;
			}
			if (e == null)
			{
				b.Write(true);
				return;
			}
			b.Write(false);
			e.SaveBinaryWriter(b);
		}

		internal static void Write(this BinaryWriter b, WorkflowOperand e)
		{
			if (b == null)
			{
				return;
			}
			if (e == null)
			{
				b.Write(true);
				return;
			}
			b.Write(false);
			e.SaveBinaryWriter(b);
		}

		internal static void Write(this BinaryWriter b, WorkflowItem e)
		{
			if (b == null)
			{
				return;
			}
			if (e == null)
			{
				b.Write(true);
				return;
			}
			b.Write(false);
			e.SaveBinaryWriter(b);
		}

		internal static WorkflowOperand ReadWorkflowOperand(this BinaryReader b)
		{
			if (b == null)
			{
				return null;
			}
			// True means the writer had a null operand, so the reader consumes only the flag and
			// the next bytes belong to the following value.
			if (b.ReadBoolean())
			{
				return null;
			}
			return WorkflowOperand.ReadBinaryReader(b);
		}

		internal static WorkflowItem ReadWorkflowItem(this BinaryReader b)
		{
			if (b == null)
			{
				return null;
			}
			if (b.ReadBoolean())
			{
				return null;
			}
			return WorkflowItem.ReadBinaryReader(b);
		}

		public static WorkflowCondition ReadWorkflowCondition(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (br.ReadBoolean())
			{
				return null;
			}
			// The as cast gives null instead of throwing when ReadBinaryReader returns an object
			// that is not a WorkflowCondition, so a null result can mean either a null flag or a
			// different type.
			return WorkflowCondition.ReadBinaryReader(br) as WorkflowCondition;
		}

		public static WorkflowExecutor ReadWorkflowExecutor(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (br.ReadBoolean())
			{
				return null;
			}
			// As with conditions, a null here can come from the flag or from an object of another
			// type failing the as cast.
			return WorkflowExecutor.ReadBinaryReader(br) as WorkflowExecutor;
		}

		internal static string GetCurrencySymbol<T>(T security, int key, char check) where T : galdaLio.Security
		{
			return security.CurrencySymbol;
		}

		internal static void WriteDouble<T>(T writer, double value, int key, char check) where T : BinaryWriter
		{
			// BinaryWriter.Write(double) always writes eight bytes, so a matching ReadDouble must
			// be used to read it back.
			writer.Write(value);
		}

		internal static string FormatValue<TValue, TFormat>(TFormat format, TValue value, int key, int check) where TFormat : class
		{
			// The format is cast through object to string, so a TFormat that is not a string
			// throws InvalidCastException, and a null format makes string.Format throw
			// ArgumentNullException.
			return string.Format((string)(object)format, value);
		}

		internal static void LogDebugPair<TLogger, TSecond, TFirst, TFormat>(TLogger logger, TFormat format, TFirst first, TSecond second, char check, int key) where TLogger : zalneBex.Logger where TFormat : class
		{
			logger.DebugFormat((string)(object)format, first, second);
		}

		internal static TableLayoutControlCollection GetControls<T>(T panel, short key, int check) where T : TableLayoutPanel
		{
			return panel.Controls;
		}

		internal static ElementStyle GetBackgroundStyle<T>(T control, int key, short check) where T : VisualControlBase
		{
			return control.BackgroundStyle;
		}

		internal static TimeSpan GetMoveTime<T>(T move, int key, int check) where T : OrderSmartMove
		{
			return move.MoveTime;
		}

		internal static void SetMoveTicks<T>(T move, int ticks, int key, char check) where T : OrderSmartMove
		{
			move.MoveTicks = ticks;
		}

		internal static void SetMoveTime<T>(T move, TimeSpan time, int key, short check) where T : OrderSmartMove
		{
			move.MoveTime = time;
		}

		internal static void SetFileName<TValue, TDialog>(TDialog dialog, TValue fileName, int key, short check) where TValue : class where TDialog : FileDialog
		{
			// The same cast through object applies, so fileName must be a string or null.
			dialog.FileName = (string)(object)fileName;
		}

		internal static void SetBorderTop<T>(T style, eStyleBorderType border, short key, char check) where T : ElementStyle
		{
			style.BorderTop = border;
		}

		internal static string[] GetResourceNames<T>(T assembly, char key, char check) where T : Assembly
		{
			return assembly.GetManifestResourceNames();
		}

		internal static void SetShowRowHeaders<T>(T panel, bool show, char key, char check) where T : GridPanel
		{
			panel.ShowRowHeaders = show;
		}

		internal static void CloseForm<T>(T form, int key, char check) where T : Form
		{
			form.Close();
		}

		internal static void SetColorSchemeStyle<T>(T panel, eDotNetBarStyle style, char key, int check) where T : PanelEx
		{
			panel.ColorSchemeStyle = style;
		}

		internal static ColorEx GetBackColor1<T>(T style, char key, char check) where T : ItemStyle
		{
			return style.BackColor1;
		}

		internal static ColorEx GetItemColor<T>(T style, short key, int selector) where T : ItemStyle
		{
			// The case comes from selector XOR key minus 111. For example, key 0 with selector 111
			// gives 0 and returns BorderColor, selector 112 gives 1 and returns ForeColor, and any
			// other result returns null.
			switch ((selector ^ key) - 111)
			{
				case 0:
					return style.BorderColor;
				case 1:
					return style.ForeColor;
				default:
					return null;
			}
		}

		internal static double ToDouble<T>(T value, short key, char check)
		{
			return calneVo.Extensions.ConvertToDouble(value);
		}

		internal static StrategyExtension FindExtension<TContext, TType>(TContext context, TType type, int key, int check) where TContext : StrategyContext where TType : Type
		{
			return context.FindExtension(type);
		}

		internal static void LogDebug<TLogger, TFormat, TArg>(TLogger logger, TFormat format, TArg arg, int key, int check) where TLogger : zalneBex.Logger where TFormat : class
		{
			logger.DebugFormat((string)(object)format, arg);
		}

		internal static void SetVerifyBidAskPricesMustBeDifferent<T>(T filters, bool value, short key, short check) where T : PriceFilters
		{
			filters.VerifyBidAskPricesMustBeDifferent = value;
		}

		internal static Diagram.BaseElement GetStartNode<T>(T document, short key, char check) where T : Diagram.Document
		{
			// The result is null when the document's start node is not a Diagram.BaseElement.
			return (object)document.GetStartNode() as Diagram.BaseElement;
		}

		internal static void SetEnabled<T>(T move, bool enabled, char key, short check) where T : OrderSmartMove
		{
			move.Enabled = enabled;
		}

		internal static string GetNewLine(short key, char check)
		{
			return Environment.NewLine;
		}

		/// <summary>
		/// Groups a component container, a table layout panel and a caption label; the empty
		/// constructor leaves all three fields null until something assigns them.
		/// </summary>
		internal sealed class ControlHolder
		{
			internal IContainer components;

			internal beeTableLayoutPanel layoutPanel;

			internal System.Windows.Forms.Label captionLabel;

			internal ControlHolder()
			{
			}
		}
	}
}
