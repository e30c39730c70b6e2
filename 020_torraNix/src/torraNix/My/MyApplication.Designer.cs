namespace torraNix.My {
    using System;
    
    
    /// <summary>
    /// This class supports the My application model for the Application class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        
        public MyApplication() : 
                base() {
        }
        
        internal static global::System.Net.WebRequest CreateWebRequest<T0>(T0 address, short key, char salt) where T0 : class {
            return global::System.Net.WebRequest.Create((string)(object)address);
        }
        
        internal static string ExtractText<T0>(T0 text, int count, char key, int selector) where T0 : class {
            switch ((selector ^ key) - 78) {
                case 0:
                    return ((string)(object)text).Substring(count);
                case 1:
                    return global::Microsoft.VisualBasic.Strings.Left((string)(object)text, count);
                default:
                    return null;
            }
        }
        
        internal static byte ConvertToByte(int value, int key, char salt) {
            return global::System.Convert.ToByte(value);
        }
        
        internal static byte[] ToByteArray(float value, char key, short salt) {
            return global::System.BitConverter.GetBytes(value);
        }
        
        internal static global::System.Xml.XmlNodeList SelectXmlNodes<T0, T1>(T0 node, T1 xpath, int key, int salt) where T0 : global::System.Xml.XmlNode where T1 : class {
            return node.SelectNodes((string)(object)xpath);
        }
    }
}
