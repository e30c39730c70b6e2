/*
 * Handles the strategy part's workflow and column menu items and saves the selected strategy
 * properties to a compressed file. Each menu handler reads activeHandler or activeFilter, calls
 * ClearSelection, and forwards the click to a method on that panel when it has the expected type.
 * TrySaveToFile opens a file, wraps it in a GZip stream and passes a writer to
 * TrySerializeStrategies. That method reads the properties from the grid, writes a small header
 * and the values into a memory buffer, and hands the buffer to the outer writer.
 * DeserializeStrategies reads that layout back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using zalneBex;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		/// <summary>
		/// This handler and OnHistogramMenuClick check only for null before casting; activeHandler
		/// is a WorkflowGridPanel, so the cast cannot fail.
		/// </summary>
		private void OnApplyMenuItemClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeHandler;
			// The panel is read before ClearSelection runs, so the call below goes to the panel
			// that was active at that point.
			ClearSelection();
			if (panel != null)
			{
				((WorkflowGridPanel)panel).ApplyOptionAlert(sender, e);
			}
		}

		private void OnSeparatorMenuClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			// An is-test is also false for null, so a missing panel makes the click do nothing.
			if (panel is WorkflowGridPanel)
			{
				((WorkflowGridPanel)panel).ApplyOptionLegAlert(sender, e);
			}
		}

		private void OnClearMenuItemClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			if (panel is WorkflowGridPanel)
			{
				(panel as WorkflowGridPanel).ExecuteOptionWorkflows(sender, e);
			}
		}

		private void OnExportMenuItemClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			if (panel is WorkflowGridPanel)
			{
				(panel as WorkflowGridPanel).ExecuteWorkflow(sender, e);
			}
		}

		private void OnImportMenuItemClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			if (panel is WorkflowGridPanel)
			{
				(panel as WorkflowGridPanel).ExecuteWorkflowAlerts(sender, e);
			}
		}

		private void OnDeleteMenuItemClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeHandler;
			ClearSelection();
			// The as-cast yields null both for a null panel and for any other panel type, so only
			// a WorkflowGridPanel is called.
			WorkflowGridPanel workflowPanel = panel as WorkflowGridPanel;
			if (workflowPanel != null)
			{
				((WorkflowGridPanel)panel).HandleAlertRefresh(sender, e);
			}
		}

		private void OnRefreshMenuItemClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			if (panel is WorkflowGridPanel)
			{
				((WorkflowGridPanel)panel).HandleWorkflowClick(sender, e);
			}
		}

		private void OnResetMenuItemClick(object sender, EventArgs e)
		{
			object panel;
			panel = activeHandler;
			ClearSelection();
			if (panel is WorkflowGridPanel)
			{
				(panel as WorkflowGridPanel).ApplyConditionActions(sender, e);
			}
		}

		private void OnHistogramMenuClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeHandler;
			ClearSelection();
			if (panel != null)
			{
				((WorkflowGridPanel)panel).RefreshAlerts(sender, e);
			}
		}

		private void OnRowSelectMenuClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeFilter;
			ClearSelection();
			// Column commands go to activeFilter instead of activeHandler, and only when it is an
			// ActiveStrategyBinder.
			if (panel is ActiveStrategyBinder)
			{
				((ActiveStrategyBinder)panel).ChoosePropertyColumns();
			}
		}

		private void OnRowRemoveMenuClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeFilter;
			ClearSelection();
			if (panel is ActiveStrategyBinder)
			{
				((ActiveStrategyBinder)panel).LoadPropertyColumns();
			}
		}

		private void OnRowUpdateMenuClick(object sender, EventArgs e)
		{
			GridPanel panel;
			panel = activeFilter;
			ClearSelection();
			if (panel is ActiveStrategyBinder)
			{
				((ActiveStrategyBinder)panel).SavePropertyColumns();
			}
		}

		private bool TrySerializeStrategies(BinaryWriter writer)
		{
			object columns;
			bool result;
			object buffer;
			object bufferWriter;
			List<StrategyContext.Properties>.Enumerator enumerator;
			StrategyContext.Properties property;
			// A null writer returns false before the grid is read.
			if (writer == null)
			{
				return false;
			}
			try
			{
				columns = ReadColumnsFromGrid();
				// Any other result from ReadColumnsFromGrid, null included, returns false and
				// writes nothing.
				if (columns is List<StrategyContext.Properties>)
				{
					// The values are written into a separate memory buffer first, and the whole
					// buffer is then passed to WriteToStream.
					buffer = new MemoryStream();
					try
					{
						bufferWriter = new BinaryWriter(buffer as MemoryStream);
						try
						{
							// The layout is a marker integer that DeserializeStrategies compares,
							// then the integer 1, then the count, then each property as an
							// integer; with two properties that gives marker, 1, 2, p0, p1.
							PayoffSettingsPanel.WriteValue(bufferWriter as BinaryWriter, 822626889, 280, 372);
							PayoffSettingsPanel.WriteValue(bufferWriter as BinaryWriter, 1, 160, 204);
							PayoffSettingsPanel.WriteValue(bufferWriter as BinaryWriter, (columns as List<StrategyContext.Properties>).Count, 265, 357);
							enumerator = (columns as List<StrategyContext.Properties>).GetEnumerator();
							try
							{
								while (enumerator.MoveNext())
								{
									property = enumerator.Current;
									PayoffSettingsPanel.WriteValue(bufferWriter as BinaryWriter, (int)property, 833, 813);
								}
							}
							finally
							{
								enumerator.Dispose();
							}
							// This has to run before bufferWriter is disposed, because disposing a
							// BinaryWriter also closes the MemoryStream under it.
							HedgeSettingsPanel2.WriteToStream<BinaryWriter, MemoryStream>(writer, buffer as MemoryStream, 678, '˸');
						}
						finally
						{
							if (bufferWriter is BinaryWriter)
							{
								((IDisposable)(BinaryWriter)bufferWriter).Dispose();
							}
						}
					}
					finally
					{
						if (buffer is MemoryStream)
						{
							((IDisposable)(buffer as MemoryStream)).Dispose();
						}
					}
					// True is returned only when no step threw; any exception is logged and gives
					// false.
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				result = false;
			}
			return result;
		}

		private static List<StrategyContext.Properties> DeserializeStrategies(BinaryReader reader)
		{
			object result = null, list = null;
			int count = 0, index = 0;
			Stream buffer;
			IDisposable bufferReader;
			StrategyContext.Properties property;
			if (reader == null)
			{
				return null;
			}
			try
			{
				buffer = new MemoryStream();
				try
				{
					// ReadRecord fills the buffer from the reader, and the Seek rewinds it so that
					// reading starts at the marker.
					PortfolioRecord.ReadRecord<MemoryStream, BinaryReader>(reader, buffer as MemoryStream, '\u0128', 262);
					buffer.Seek(0L, SeekOrigin.Begin);
					bufferReader = new BinaryReader(buffer as MemoryStream);
					try
					{
						// A different marker returns null at once; the finally blocks still
						// dispose the reader and the buffer.
						if ((bufferReader as BinaryReader).ReadInt32() != 822626889)
						{
							return null;
						}
						(bufferReader as BinaryReader).ReadInt32();
						list = new List<StrategyContext.Properties>();
						// The count comes from the data itself: zero gives an empty list, not
						// null, and a negative count also gives an empty list because the loop
						// never runs.
						count = (bufferReader as BinaryReader).ReadInt32();
						for (index = 0; index < count; index++)
						{
							// Each integer is cast to the enum without checking that it is a
							// defined value.
							property = (StrategyContext.Properties)(bufferReader as BinaryReader).ReadInt32();
							(list as List<StrategyContext.Properties>).Add(property);
						}
						result = (List<StrategyContext.Properties>)list;
					}
					finally
					{
						if (bufferReader is BinaryReader)
						{
							((IDisposable)(bufferReader as BinaryReader)).Dispose();
						}
					}
				}
				finally
				{
					if (buffer is MemoryStream)
					{
						((IDisposable)(buffer as MemoryStream)).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				// Errors such as truncated data are logged and give null, the same result as a
				// null reader or a wrong marker.
				Logger.Iceberg.Error(ex);
				result = null;
			}
			return result as List<StrategyContext.Properties>;
		}

		private bool TrySaveToFile(string path)
		{
			bool result;
			object file;
			Stream compressed;
			IDisposable fileWriter;
			try
			{
				// FileMode.Create replaces any existing file at the path.
				file = new FileStream(path, FileMode.Create);
				try
				{
					// With leaveOpen false, disposing the GZipStream also closes the file;
					// disposing the writer, then the GZip stream, then the file flushes the
					// compressed data before the file closes.
					compressed = new GZipStream(file as FileStream, CompressionMode.Compress, false);
					try
					{
						fileWriter = new BinaryWriter(compressed as GZipStream);
						try
						{
							// The file has already been created when serialization returns false,
							// so a failed save can still leave a file on disk.
							result = TrySerializeStrategies(fileWriter as BinaryWriter);
						}
						finally
						{
							if (fileWriter is BinaryWriter)
							{
								((IDisposable)(BinaryWriter)fileWriter).Dispose();
							}
						}
					}
					finally
					{
						if (compressed is GZipStream)
						{
							((IDisposable)(compressed as GZipStream)).Dispose();
						}
					}
				}
				finally
				{
					if (file is FileStream)
					{
						((IDisposable)(FileStream)file).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				// This catch handles errors from opening the file or disposing the streams, since
				// TrySerializeStrategies catches its own exceptions.
				ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('\u0083', 216), ex, 'B', 39);
				result = false;
			}
			return result;
		}
	}
}
