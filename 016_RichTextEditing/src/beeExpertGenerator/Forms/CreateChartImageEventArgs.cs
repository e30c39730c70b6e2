/*
 * Carries what is needed to make a chart image through an event: selection, template, extra
 * indicators, pixel size and bar count are fixed at construction, while the file name starts empty
 * and stays settable.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using brameDor;

namespace beeExpertGenerator.Forms
{
  /// <summary>
  /// Should contain the data required to create desired chart image.
  /// </summary>
  public partial class CreateChartImageEventArgs : EventArgs
  {
    private string fileName;

    public string FileName
    {
      get { return fileName; } 
      set { fileName = value; }
    }

    public ChartSelection Selection { get; private set; }
    public string Template { get; private set; }
    /// <summary>
    /// The caller's list is stored by reference, not copied, so later changes to it show through
    /// here.
    /// </summary>
    public List<ScriptedIndicator> AdditionalIndicators { get; private set; }
    public int Width { get; private set; }
    public int Height { get; private set; }
    public int NumViewBars { get; private set; }

    public CreateChartImageEventArgs(ChartSelection cs, string chartTemplate,
      List<ScriptedIndicator> additionalIndicators, int width, int height, int numViewBars)
    {
      Selection = cs;
      Template = chartTemplate;
      AdditionalIndicators = additionalIndicators;
      Width = width;
      Height = height;
      NumViewBars = numViewBars;
      // Starts as empty rather than null until something sets it.
      FileName = string.Empty;
    }
  }
}
