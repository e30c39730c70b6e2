using System;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;

namespace galdaLio.Options.FX
{
public partial class FXOptionEuropeanPutBarrierDownOut
{
internal partial class AnalysisState
{
public dynamic SecondValue;
public dynamic FirstValue;
public dynamic DownloadStopped;
public dynamic Downloading;
}
}
}
