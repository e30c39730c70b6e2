namespace torraNix.My {
    using System;
    
    
    /// <summary>
    ///     This class is used to bind the class My.Computer in this project to the class Microsoft.VisualBasic.Devices.Computer.
    ///</summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal sealed class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : 
                base() {
        }
        
        internal static float ParseSingle<T0>(T0 text, int key, short salt) where T0 : class {
            return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToSingle((string)(object)text);
        }
        
        internal static string ConvertToString(float value, int key, int salt) {
            return global::Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value);
        }
        
        internal static char CharFromCode(int code, short key, short salt) {
            return global::Microsoft.VisualBasic.Strings.Chr(code);
        }
        
        internal static global::System.DateTime AddToDate(global::System.DateTime date, global::System.TimeSpan offset, int key, char salt) {
            return date + offset;
        }
        
        internal static global::System.AppDomain GetCurrentDomain(char key, int salt) {
            return global::System.AppDomain.CurrentDomain;
        }
    }
}
