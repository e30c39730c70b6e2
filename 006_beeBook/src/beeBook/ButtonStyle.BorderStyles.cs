/*
 * Each method wraps a single member access on a Nevron control, a DotNetBar SuperGrid object, a
 * DataFeed type, a WinForms control or reflection, and performs it only when the XOR of its two
 * key arguments equals a fixed constant. On a mismatch the access is skipped: getters return null,
 * default or a constant and setters do nothing. Generic parameters constrained to the target type
 * let each method accept that type or any subclass. The methods share no state, so they can be
 * called in any order.
 */
namespace beeBook {
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Windows.Forms;

    public partial class ButtonStyle {
        internal sealed partial class AssemblyResolver {
            [SecuritySafeCritical]
            internal static Nevron.UI.WinForm.Controls.NControlBorder GetBorder<TProgress>(TProgress progress, int keyA, int keyB) where TProgress : Nevron.UI.WinForm.Controls.NProgressBase {
                // Order of the keys does not matter because XOR is symmetric; for example keyA 40
                // with keyB 1 gives 41, as does 1 with 40.
                if ((keyA ^ keyB) != 41) {
                    return null;
                }

                // The as cast yields null when the progress control's Border is not an
                // NControlBorder, so callers see the same null as on a key mismatch.
                return progress.Border as Nevron.UI.WinForm.Controls.NControlBorder;
            }

            [SecuritySafeCritical]
            internal static void SetBaseColor<TBorder>(TBorder border, Color color, char keyA, int keyB) where TBorder : Nevron.UI.WinForm.Controls.NControlBorder {
                // The char key is widened to its UTF-16 code before the XOR, so any character and
                // integer pair whose XOR is 104 passes.
                if ((keyB ^ keyA) != 104) {
                    return;
                }

                border.BaseColor = color;
            }

            [SecuritySafeCritical]
            internal static void SetBorderStyle<TBorder>(TBorder border, Nevron.UI.BorderStyle3D style, int keyA, int keyB) where TBorder : Nevron.UI.WinForm.Controls.NControlBorder {
                if ((keyB ^ keyA) != 119) {
                    return;
                }

                border.Style = style;
            }

            [SecuritySafeCritical]
            internal static void SetPaletteInheritance<TControl>(TControl control, Nevron.UI.WinForm.Controls.PaletteInheritance inheritance, int keyA, short keyB) where TControl : Nevron.UI.WinForm.Controls.NRendererProviderControl {
                // The short key is promoted to int for the comparison, so a negative short has all
                // high bits set and cannot reach 122 against a non-negative keyA.
                if ((keyB ^ keyA) != 122) {
                    return;
                }

                control.PaletteInheritance = inheritance;
            }

            [SecuritySafeCritical]
            internal static void SetConnected<TBook>(TBook book, bool connected, short keyA, char keyB) where TBook : DataFeed.CtlBaseBook {
                if ((keyB ^ keyA) != 36) {
                    return;
                }

                book.Connected = connected;
            }

            [SecuritySafeCritical]
            internal static int GetGridRowMetric<TPanel>(TPanel panel, int selector, char key) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel {
                // The XOR minus 57 picks the property: with key '\0', selector 57 returns
                // DefaultRowHeight, 58 returns VirtualRowCount, and anything else returns the
                // selector itself rather than null or zero.
                switch ((selector ^ key) - 57) {
                    case 0:
                        return panel.DefaultRowHeight;
                    case 1:
                        return panel.VirtualRowCount;
                    default:
                        return selector;
                }
            }

            [SecuritySafeCritical]
            internal static DataFeed.SymbolSelection GetSymbolSelection<TDepth>(TDepth depth, short keyA, char keyB) where TDepth : DataFeed.MarketDepth {
                if ((keyA ^ keyB) != 42) {
                    return null;
                }

                return depth.SymbolSelection;
            }

            [SecuritySafeCritical]
            internal static int GetRowIndex<TArgs>(TArgs args, short keyA, short keyB) where TArgs : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs {
                // Unlike the other getters, a mismatch here returns the plain value 2, which a
                // caller cannot tell apart from a real row index of 2.
                if ((keyA ^ keyB) != 87) {
                    return 2;
                }

                return args.Index;
            }

            [SecuritySafeCritical]
            internal static void SetBackgroundColor<TBackground>(TBackground background, Color color, int keyA, char keyB) where TBackground : DevComponents.DotNetBar.SuperGrid.Style.Background {
                if ((keyA ^ keyB) != 112) {
                    return;
                }

                background.Color1 = color;
            }

            [SecuritySafeCritical]
            internal static Color GetBackgroundColor<TBackground>(TBackground background, int keyA, char keyB) where TBackground : DevComponents.DotNetBar.SuperGrid.Style.Background {
                if ((keyB ^ keyA) != 76) {
                    // default(Color) is Color.Empty, so an empty colour signals a key mismatch as
                    // well as an unset Color1.
                    return default(Color);
                }

                return background.Color1;
            }

            [SecuritySafeCritical]
            internal static string GetHtmlPriceText<TSelection>(TSelection selection, double price, char keyA, int keyB) where TSelection : DataFeed.SymbolSelection {
                if ((keyA ^ keyB) != 7) {
                    return null;
                }

                // The result is boxed and re-cast with as, so a non-string return from
                // GetHTMLPriceString becomes null instead of throwing.
                return (object)selection.GetHTMLPriceString(price) as string;
            }

            [SecuritySafeCritical]
            internal static int GetCollectionCount<TCollection>(TCollection collection, char keyA, int keyB) where TCollection : CollectionBase {
                if ((keyA ^ keyB) != 117) {
                    // A mismatch returns 7, which looks like a genuine count, so callers must pass
                    // matching keys to get the collection's real size.
                    return 7;
                }

                return collection.Count;
            }

            [SecuritySafeCritical]
            internal static void SetDisplayMember<TMember, TList>(TList list, TMember member, int keyA, int keyB) where TMember : class where TList : ListControl {
                if ((keyB ^ keyA) != 14) {
                    return;
                }

                // The hard cast throws InvalidCastException when member is not a string; a null
                // member passes through and clears DisplayMember.
                list.DisplayMember = (string)(object)member;
            }

            [SecuritySafeCritical]
            internal static byte[] ToByteArray<TStream>(TStream stream, char keyA, short keyB) where TStream : MemoryStream {
                if ((keyA ^ keyB) != 85) {
                    return null;
                }

                // ToArray copies the stream's written bytes regardless of its current position.
                return stream.ToArray();
            }

            [SecuritySafeCritical]
            internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbols, SecurityContextSource contextSource, short keyA, short keyB) {
                if ((keyA ^ keyB) != 102) {
                    return null;
                }

                // Loads an assembly image and optional symbol bytes from memory into the current
                // application domain, applying the given security context source.
                return Assembly.Load(rawAssembly, rawSymbols, contextSource);
            }

            [SecuritySafeCritical]
            internal static string[] GetResourceNames<TAssembly>(TAssembly assembly, short keyA, short keyB) where TAssembly : Assembly {
                if ((keyB ^ keyA) != 59) {
                    return null;
                }

                return assembly.GetManifestResourceNames();
            }
        }

        internal sealed partial class ControlHelpers {
            [SecuritySafeCritical]
            internal static object InvokeOnControl<TDelegate, TControl>(TControl control, TDelegate method, int keyA, short keyB) where TDelegate : Delegate where TControl : Control {
                if ((keyA ^ keyB) != 107) {
                    return null;
                }

                // Control.Invoke runs the delegate on the thread owning the control's handle and
                // blocks until it returns, so the result is the delegate's return value or null
                // for void delegates.
                return control.Invoke(method);
            }

            [SecuritySafeCritical]
            internal static string CombinePaths<TThird, TSecond, TFirst>(TFirst first, TSecond second, TThird third, char keyA, short keyB) where TThird : class where TSecond : class where TFirst : class {
                if ((keyA ^ keyB) != 11) {
                    return null;
                }

                // All three arguments are hard-cast to string, so any non-string throws;
                // Path.Combine restarts from the last rooted segment, so an absolute third path
                // discards the first two.
                return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
            }
        }
    }
}
