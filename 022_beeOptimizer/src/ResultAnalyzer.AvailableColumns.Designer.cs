using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        public System.Collections.Generic.LinkedList<ResultAnalyzer.ColumnTAG> GetAllAvailableColums(OptimizationResult res, ref System.Collections.Generic.List<beeScripts.Param> Parameters_List, ref System.Collections.Generic.List<ResultAnalyzer.ColumnTAG> Measures_List)
        {
            LinkedList<ColumnTAG> columns = new LinkedList<ColumnTAG>();

            if (Parameters_List == null)
                Parameters_List = new List<beeScripts.Param>();
            if (Measures_List == null)
                Measures_List = new List<ColumnTAG>();
            Parameters_List.Clear();
            Measures_List.Clear();

            foreach (beeScripts.Param param in res.ElencoParametri)
            {
                Parameters_List.Add(new beeScripts.Param(param));
                string paramName = param.Name;
                columns.AddLast(new ColumnTAG { _Width = 75, _renderType = typeof(GridDoubleInputEditControl), _headerText = paramName, _IsParameter = true, _isVisuble = true, _Nome = paramName, _Tag = param });
            }

            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridIntegerInputEditControl), _Width = 50, _renderType = typeof(GridIntegerInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null, _Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 80, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridIntegerInputEditControl), _Width = 50, _renderType = typeof(GridIntegerInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 65, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 80, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 80, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 50, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 114, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 105, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 87, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 81, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 137, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 128, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 129, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 120, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 132, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 86, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 135, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 126, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 92, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 92, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 125, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });
            columns.AddLast(new ColumnTAG { _EditorType = typeof(GridDoubleInputEditControl), _Width = 141, _renderType = typeof(GridDoubleInputEditControl), _headerText = "", _IsParameter = false, _isVisuble = false, _Nome = "", _Tag = null });

            int firstMeasure = res.ElencoParametri.Count;
            int lastMeasure = checked(res.ElencoParametri.Count - 1 + 23);
            for (int index = firstMeasure; index <= lastMeasure; index++)
            {
                Measures_List.Add(columns.ElementAtOrDefault(index));
            }

            if (ႰႣႳ)
            {
                columns.AddLast(new ColumnTAG { _EditorType = typeof(ResultAnalyzer.CustomCellControl), _Width = 100, _renderType = typeof(ResultAnalyzer.CustomCellControl), _headerText = "", _IsParameter = false, _isVisuble = true, _Nome = "", _Tag = null });
            }

            return columns;
        }
    }
}
