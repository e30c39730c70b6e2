/*
 * Builds a final text from a template: the constructor stores the script results under keys
 * prefixed with "0", replaces "%s" with the given name and each "%" plus key with that variable's
 * last value, then resolves bracket groups such as "[a|b]" by picking one option at random.
 * Variables are substituted before hooks are resolved, so brackets brought in by the name are
 * resolved too. The result is exposed through Text, and the static Random is shared by every
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PrinoTec.EasyScript;
using RichTextEditing;

namespace beeExpertGenerator
{
    public class TextGenerator
    {
        internal sealed class DelegateCache { }

        #region Variables

        private string name = string.Empty;
        private Dictionary<string, Variable> variables;
        private static Random rnd = new Random();

        #endregion

        #region Properties

        public string Text { get; private set; } = string.Empty;

        #endregion

        public TextGenerator(string text, string name, ConcurrentDictionary<string, Variable> scriptResults)
        {
            this.name = name;

            this.variables = new Dictionary<string, Variable>();

            if (scriptResults != null)
            {
                foreach (var kvp in scriptResults)
                {
                    // A result stored under "k" becomes "0k", so the template refers to it as
                    // "%0k".
                    variables.Add($"0{kvp.Key}", kvp.Value);
                }
            }

            text = ProcessText(text);
            text = ProcessHooks(text);

            this.Text = text;
        }

        private string ProcessText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            if (variables == null)
                return text;

            text = text.Replace("%s", this.name);

            return ProcessVariables(text);
        }
        private string ProcessVariables(string text)
        {
            if (variables == null)
                return text;

            // Descending order puts "0ab" before its prefix "0a", so "%0ab" is replaced whole
            // before "%0a" could match its start.
            foreach (var key in variables.Keys.OrderByDescending(k => k))
            {
                bool found = variables.TryGetValue(key, out Variable var);

                if (!found || var == null)
                    continue;

                double value = ExpertSerializer.GetVariableLastValue(var, 985, 931);

                // Invariant culture keeps the decimal separator a '.' whatever the machine's
                // locale.
                object name = value.ToString(CultureInfo.InvariantCulture);

                text = text.Replace($"%{key}", (string)name);
            }

            return text;
        }
        private string ProcessHooks(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            int hookStart = input.IndexOf('[');

            if (hookStart < 0 || hookStart == input.Length - 1)
            {
                return input;
            }

            int hookEnd = input.IndexOf(']');

            if (hookEnd < 0)
            {
                return input;
            }

            int hookInner = input.IndexOf('[', hookStart + 1);

            // When another '[' opens before the first ']', the inner group is resolved first by
            // recursing on the tail from that '['. For example, "a[x|[y|z]]b" becomes "a[x|y]b",
            // then "ax" plus "b" or "ay" plus "b". If the tail comes back unchanged, the input is
            // returned as it is to stop the recursion.
            if (hookInner >= 0 && hookInner < input.Length - 1 && hookInner < hookEnd)
            {
                string head = input.Substring(0, hookInner);
                string tail = ProcessHooks(input.Substring(hookInner));

                if (tail == input.Substring(hookInner))
                    return input;

                return ProcessHooks(string.Concat(head, tail));
            }

            // A ']' ahead of the first '[' leaves the whole input unresolved.
            if (hookStart > hookEnd)
            {
                return input;
            }

            // Dividimos el input en string[]
            object texts = input.Substring(hookStart + 1, hookEnd - hookStart - 1).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            // NO DEBERÍA DE OCURRIR
            if (!(texts is string[]))
                return input;

            // NO DEBERÍA DE OCURRIR
            if ((texts as string[]).Length < 1)
                return input;

            object selected;

            // SÓLO HAY UN VALOR
            if (((string[])texts).Length == 1)
            {
                selected = (texts as string[])[0];
            }
            // HAY MÁS DE UN VALOR
            else
            {
                // max is the largest multiple of the option count that is not above int.MaxValue,
                // so every index is equally likely. For 3 options, int.MaxValue % 3 is 1, so max
                // is 2147483646.
                int test = int.MaxValue % (texts as string[]).Length;
                int max = int.MaxValue - test;
                int i = rnd.Next(0, max) % ((string[])texts).Length;

                selected = (texts as string[])[i];
            }

            string before = hookStart > 0 ? input.Substring(0, hookStart) : string.Empty;
            object after = input.Substring(hookEnd + 1);

            // Recursing on the rebuilt string resolves the remaining groups left to right until
            // none is left.
            return ProcessHooks(string.Format("{0}{1}{2}", before, (string)selected, (string)after));
        }
    }
}
