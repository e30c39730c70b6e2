// The alert and expert generation of EditorUtils, moved here from EditorUtils.cs: it uses the
// EasyScript engine (041: Alert, AlertIdentification) and the ExpertAdvisor class.
using calneVo;
using beeScriptEditor;
using beeScripts;
using brameDor;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using FastColoredTextBoxNS;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using beeOptimizer;

namespace jallaLix
{
    public static partial class EditorUtils
    {
        #region alert manipulation
        public static Alert GenerateAlert(string name, SuperGridControl grd)
        {
            // The cast throws InvalidCastException if the stored item is not an AlertScript,
            // whereas the other overload returns null in that case.
            var alert = (AlertScript)EditorFileList.GetAlert(name);

            if (alert == null)
                return null;

            if (grd == null)
                return null;

            var pars = new List<string>();

            var replacements = new SortedDictionary<string, string>();

            foreach (GridRow row in grd.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                if (row.Cells.Count < 2)
                    continue;

                if (row.Cells[0].Value == null)
                    continue;

                if (row.Cells[1].Value == null)
                    continue;

                string key = row.Cells[0].Value.ToString();

                string value = row.Cells[1].Value.ToString();

                // Two grid rows with the same key make SortedDictionary.Add throw, so parameter
                // names in the grid must be unique.
                replacements.Add(key, value);
                pars.Add(value);
            }
            
            var akey = new Alert();

            akey.identification.ScriptName = name;

            // The display name lists the values in ascending key order followed by a newline, e.g.
            // "Cross(14,3)" plus NewLine.
            if (pars.Count > 0)
                akey.AlertName = string.Format("{0}({1}){2}",
                                                name,
                                                 pars.StringListJoin(","),
                                                 Environment.NewLine);
            else
                akey.AlertName = name;

            akey.AlertScript = alert.Script0;

            // Keys are replaced in descending order so that a key which is a prefix of another,
            // e.g. "Len" and "Length", cannot corrupt the longer one. Unlike GetCurrentScript,
            // string.Replace here is case-sensitive and matches inside any word.
            foreach (var kv in replacements.Reverse())
            {
                akey.AlertScript = akey.AlertScript.Replace(kv.Key, kv.Value);
                akey.identification.Parameters.Add(kv.Key, kv.Value);
            }

            return akey;
        }

        public static Alert GenerateAlert(AlertIdentification ai)
        {
            if (ai == null)
                return null;

            var alert = EditorFileList.GetAlert(ai.ScriptName);

            if (alert == null || !(alert is AlertScript))
                return null;

            var akey = new Alert();

            akey.identification.ScriptName = ai.ScriptName;

            // With no parameters the script template is used unchanged and the name is the bare
            // identity, with no trailing newline.
            if (ai.Parameters.Count > 0)
            {
                var pars = new List<string>();

                foreach (var kvp in ai.Parameters)
                {
                    var p = kvp.Value;
                    pars.Add(p);
                    akey.identification.Parameters.Add(kvp.Key, p);
                }

                akey.AlertName = string.Format("{0}({1}){2}",
                                            ai.ScriptName,
                                             pars.StringListJoin(","),
                                             Environment.NewLine);

                akey.AlertScript = (alert as AlertScript).Script0;

                // The reversed order here is that of ai.Parameters, not a sorted order, so the
                // prefix protection of the grid overload holds only if the parameters are already
                // stored in ascending name order.
                foreach (var kv in ai.Parameters.Reverse())
                {
                    akey.AlertScript = akey.AlertScript.Replace(kv.Key, kv.Value);
                }
            }
            else
            {
                akey.AlertName = ai.ScriptName;

                akey.AlertScript = (alert as AlertScript).Script0;
            }

            return akey;

        }

        #endregion alert manipulation

        #region expert Generation

        public static ExpertAdvisor GenerateExpert(string name, SuperGridControl grd)
        {
            // The cast throws if the stored item is not an ExpertScript. A null grid returns null
            // even when the expert exists.
            var expert = (ExpertScript)EditorFileList.GetExpert(name);
            
            if (expert == null)
                return null;

            if (grd == null)
                return null;

            var exp = new ExpertAdvisor();


            var pars = new List<string>();

            var replacements = new SortedDictionary<string, string>();

            foreach (GridRow row in grd.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                if (row.Cells.Count < 2)
                    continue;

                if (row.Cells[0].Value == null)
                    continue;

                if (row.Cells[1].Value == null)
                    continue;

                string key = row.Cells[0].Value.ToString();

                string value = row.Cells[1].Value.ToString();

                replacements.Add(key, value);
                pars.Add(value);
                // Parameters are recorded in the identification as they are read, so a duplicate
                // key has already thrown on replacements.Add before it reaches here.
                exp.identification.Parameters.Add(key, value);
            }

            exp.identification.ScriptName = name;

            if (pars.Count > 0)
                exp.Name = string.Format("{0}({1}){2}", 
                                            name, 
                                            pars.StringListJoin(","), 
                                            Environment.NewLine);
            else
                exp.Name = name;

            exp.BuyScript = expert.Script_Buy;
            exp.SellScript = expert.Script_Sell;

            exp.Description = expert.Description2;
            exp.Message = expert.Message3;

            // Descending key order replaces longer names before their prefixes, and the same
            // parameter values are applied to both the buy and the sell script.
            foreach (var kv in replacements.Reverse())
            {
                exp.BuyScript = exp.BuyScript.Replace(kv.Key, kv.Value);
                exp.SellScript = exp.SellScript.Replace(kv.Key, kv.Value);
            }

            return exp;

        }

        public static ExpertAdvisor GenerateExpert(AlertIdentification ai)
        {
            if (ai == null)
                return null;

            var expert = (ExpertScript)EditorFileList.GetExpert(ai.ScriptName);

            if (expert == null)
                return null;

            var exp = new ExpertAdvisor();
            
            exp.identification.ScriptName = ai.ScriptName;

            if (ai.Parameters.Count > 0)
            {
                var pars = new List<string>();

                foreach (var kvp in ai.Parameters)
                {
                    var p = kvp.Value;
                    pars.Add(p);
                    exp.identification.Parameters.Add(kvp.Key, p);
                }

                exp.Name = string.Format("{0}({1}){2}",
                                            ai.ScriptName,
                                             pars.StringListJoin(","),
                                             Environment.NewLine);


                exp.BuyScript = expert.Script_Buy;
                exp.SellScript = expert.Script_Sell;


                // As in the alert overload, the reversed order is that of ai.Parameters itself, so
                // longer names are replaced first only if the parameters are stored in ascending
                // name order.
                foreach (var kv in ai.Parameters.Reverse())
                {
                    exp.BuyScript = exp.BuyScript.Replace(kv.Key, kv.Value);
                    exp.SellScript = exp.SellScript.Replace(kv.Key, kv.Value);
                }
            }
            else
            {
                exp.Name = ai.ScriptName;

                exp.BuyScript = expert.Script_Buy;
                exp.SellScript = expert.Script_Sell;
            }

            // Description and message are copied as they are, with no parameter substitution.
            exp.Description = expert.Description2;
            exp.Message = expert.Message3;

            return exp;
        }

        #endregion expert Generation
    }
}
