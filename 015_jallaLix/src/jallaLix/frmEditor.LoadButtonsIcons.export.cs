/*
 * Sets the editor form's window icon, then a normal and a hover image on a long list of its
 * buttons and items, all read from files under the application's base directory. One protected
 * method does the work as a straight run of assignments with no loop, branch or catch, so loading
 * happens strictly in the written order and stops at the first call that throws. Path.Combine
 * builds each path from the base folder and two string segments returned by DecodeString,
 * ResolveCachedString or LookupString calls. The form icon goes to LoadIconFile and the button
 * images go to LoadIconImage. Buttons are reached either directly as form members or through the
 * context field, which must already hold its buttons when the method runs.
 */
namespace jallaLix
{
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using beeScriptEditor;

public partial class frmEditor
{
    /// <summary>
    /// Load icons for ribbon buttons.
    /// </summary>
    protected void LoadButtonsIcons()
    {
        // AppDomain.CurrentDomain.BaseDirectory is the folder the runtime loaded the application
        // from, not the process's current working directory, so the paths below resolve the same
        // way whichever folder the program is started from. It is read once here and reused as the
        // first part of every Path.Combine call that follows.
        string baseFolder = AppDomain.CurrentDomain.BaseDirectory;
        // A file that is not a valid icon throws. Nothing here catches it, so the caller
        // gets the exception and no ribbon image below is loaded. Where no file stands at the path
        // the window keeps its default icon.
        this.Icon = LoadIconFile(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(12, 3, 1311665043), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 3, 1659750232)));

        // From here on each button gets two LoadIconImage calls, Image first and then HoverImage,
        // and every one of these calls passes true as its second argument. Because that argument
        // never varies, two buttons can only get different images through their path segments. The
        // first segment always comes from ctlEditorExpert.DecodeString, and the second comes from
        // one of four lookup calls. Path.Combine drops everything before a rooted segment, so
        // baseFolder only prefixes the result while both looked-up segments are relative.
        context.buttonItem1.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(4, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 1, 1311664652)), true);
        // The hover image is a separate load with its own path. Nothing here falls back to the
        // normal image, so whatever LoadIconImage returns for this path is exactly what the button
        // shows on hover.
        context.buttonItem1.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 4, 1311665044), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 6, 1659750134)), true);
        // The LookupString arguments here (1351681165, 4, null) are the same ones the ButtonItem2
        // Image call passes further down. The two calls still run independently, so changing the
        // arguments in one place leaves the other button's image as it was.
        context.buttonItem2.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681165, 4, null)), true);
        context.buttonItem2.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(1, 5, 1311665045), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846572, null)), true);
        context.buttonItem3.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(20, 7, 1311665047), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 4, 1311664668)), true);
        context.buttonItem3.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 3, 1659750083)), true);
        // context is dereferenced again on every line rather than cached in a local. If it were
        // null, the first such line would throw NullReferenceException, and every assignment after
        // that point would be skipped.
        context.buttonItem4.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 4, 1311665044), IndicatorSerialization.LookupException.LookupString(1351681251, 6, null)), true);
        context.buttonItem4.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(0, 7, 1311665047), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(4, null, 630846552, null)), true);
        context.buttonItem5.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(12, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 0, 1311664692)), true);
        context.buttonItem5.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(18, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 0, 1659750099)), true);
        context.buttonItem6.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681246, 7, null)), true);
        // These ctlIndicatorOutput.DecodeString arguments (6, null, 630846515, null) repeat in the
        // redoItem hover call below. Each call still builds its own path and performs its own
        // load.
        context.buttonItem6.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(16, 8, 1311665048), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846515, null)), true);
        context.buttonItem7.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 5, 1311665045), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 1, 1311664652)), true);
        context.buttonItem7.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 5, 1311665045), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 4, 1659750132)), true);
        // ButtonItem2 is a member of the form itself. It is not context.buttonItem2: C# tells
        // names apart by case, and the two are reached through different objects, so each gets its
        // own pair of images.
        ButtonItem2.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(2, 2, 1311665042), IndicatorSerialization.LookupException.LookupString(1351681165, 4, null)), true);
        ButtonItem2.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(26, 0, 1311665040), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846573, null)), true);
        // runItem, runButton and RunButton are three distinct members that are assigned separately
        // in this method. Pointing one of them at a different file does not change the others.
        runItem.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(28, 5, 1311665045), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 2, 1311664666)), true);
        runItem.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 6, 1659750086)), true);
        // The buttonItem members reached through context are numbered 1 to 17 in this method and
        // are interleaved with the form's own buttons. The order of the lines therefore does not
        // group them by owner, which is worth knowing when adding or moving an entry.
        context.buttonItem8.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(2, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681254, 3, null)), true);
        context.buttonItem8.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 4, 1311665044), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846558, null)), true);
        redoItem.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 4, 1311665044), IndicatorSerialization.LookupException.LookupString(1351681244, 5, null)), true);
        // This call uses the same ctlIndicatorOutput.DecodeString arguments as the buttonItem6
        // hover call above. The two buttons are loaded separately, so an edit to one pair does not
        // affect the other.
        redoItem.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 8, 1311665048), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846515, null)), true);
        newScriptButton2.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 1, 1311664705)), true);
        newScriptButton2.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 2, 1311665042), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846507, null)), true);
        context.buttonItem9.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(3, 7, 1311665047), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(28, 8, 1311664720)), true);
        context.buttonItem9.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 1, 1311665041), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 7, 1659750053)), true);
        // CloseButton here and closeButton further down are separate members, since C# names are
        // case sensitive. Each has its own Image and HoverImage assignments with different
        // arguments.
        CloseButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(31, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(1, 1, 1311664759)), true);
        CloseButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(29, 1, 1311665041), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846484, null)), true);
        aboutButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(1, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681333, 3, null)), true);
        aboutButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(31, 0, 1311665040), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(7, 1, 1659750030)), true);
        // runButton differs from RunButton only by case, and the two get different path arguments.
        // Renaming or merging either one means updating its assignments here as well.
        runButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(15, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 4, 1311664776)), true);
        runButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(16, 0, 1311665040), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846472, null)), true);
        exportItem.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 6, 1311665046), IndicatorSerialization.LookupException.LookupString(1351681322, 2, null)), true);
        exportItem.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(10, 8, 1659750044)), true);
        // Nothing in this method catches or rolls back. If any load throws, the properties
        // assigned above keep their new images, and every button below keeps whatever image it had
        // before the method was called.
        context.buttonItem10.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681305, 1, null)), true);
        context.buttonItem10.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(18, 6, 1311665046), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846693, null)), true);
        recentFileOneButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681407, 3, null)), true);
        recentFileOneButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 7, 1659749996)), true);
        recentFileTwoButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(2, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(5, 4, 1311664798)), true);
        recentFileTwoButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 6, 1311665046), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846684, null)), true);
        debugButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(15, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681363, 3, null)), true);
        debugButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(20, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 2, 1659750000)), true);
        // RunButton is the capitalised member, distinct from runButton above. Its Image and
        // HoverImage arguments differ from both runButton and runItem.
        RunButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 4, 1311665044), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 8, 1311664820)), true);
        RunButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(29, 7, 1311665047), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846644, null)), true);
        newAlertButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(27, 0, 1311665040), IndicatorSerialization.LookupException.LookupString(1351681355, 2, null)), true);
        newAlertButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(12, 3, 1311665043), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 7, 1659749983)), true);
        context.buttonItem11.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(3, 6, 1311665046), IndicatorSerialization.LookupException.LookupString(1351681447, 5, null)), true);
        context.buttonItem11.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 5, 1311665045), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846624, null)), true);
        // Every button property written here must belong to an object that already exists. Setting
        // Image on a null member throws NullReferenceException, so this method can only run after
        // the form's controls and the context buttons have been created.
        tooltipButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 3, 1311665043), IndicatorSerialization.LookupException.LookupString(1351681435, 6, null)), true);
        tooltipButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(16, 1, 1311665041), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(10, 5, 1659749923)), true);
        OpenScriptButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 4, 1311665044), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(5, 7, 1311664845)), true);
        OpenScriptButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 0, 1311665040), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846610, null)), true);
        // The LookupString arguments (1351681520, 4, null) recur in the buttonItem12 Image call
        // below. The lookups run again for each call instead of reusing an earlier result.
        findButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 5, 1311665045), IndicatorSerialization.LookupException.LookupString(1351681520, 4, null)), true);
        findButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 1, 1311665041), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 7, 1659749941)), true);
        replaceButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 2, 1311664875)), true);
        // replaceButton's hover call passes the same ctlIndicatorOutput.DecodeString arguments (0,
        // null, 630846601, null) as the ButtonItem3 hover call below.
        replaceButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(27, 2, 1311665042), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846601, null)), true);
        // gotoLineButton's Image call and the buttonItem13 Image call below both pass
        // LookupString(1351681491, 7, null). Because they are separate calls, editing one leaves
        // the other unchanged.
        gotoLineButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 3, 1311665043), IndicatorSerialization.LookupException.LookupString(1351681491, 7, null)), true);
        gotoLineButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 5, 1659749908)), true);
        SaveButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 7, 1311665047), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 7, 1311664402)), true);
        // SaveButton's hover call shares the ctlIndicatorOutput.DecodeString arguments (6, null,
        // 630847312, null) with the breakpointButton hover call below.
        SaveButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 1, 1311665041), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630847312, null)), true);
        NewEditorButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(1, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 0, 1311664842)), true);
        NewEditorButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(2, 0, 1311665040), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846611, null)), true);
        context.buttonItem12.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(20, 0, 1311665040), IndicatorSerialization.LookupException.LookupString(1351681520, 4, null)), true);
        context.buttonItem12.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(13, 7, 1311665047), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 0, 1659749938)), true);
        // ButtonItem3's normal-image call and replaceButton's both pass 1311664875 as the last
        // DecodeString argument, but their first arguments differ (6 here, 25 there). The two
        // calls are therefore not identical.
        ButtonItem3.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(14, 4, 1311665044), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(6, 2, 1311664875)), true);
        ButtonItem3.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 6, 1311665046), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846601, null)), true);
        context.buttonItem13.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(0, 3, 1311665043), IndicatorSerialization.LookupException.LookupString(1351681491, 7, null)), true);
        context.buttonItem13.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 5, 1659749908)), true);
        // breakpointButton's Image call and SaveButton's both pass 1311664402 as the last argument
        // with different first arguments, while their hover calls match exactly.
        breakpointButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(18, 7, 1311664402)), true);
        breakpointButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 5, 1311665045), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630847312, null)), true);
        context.buttonItem14.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681485, 4, null)), true);
        context.buttonItem14.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 2, 1311665042), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630847305, null)), true);
        context.buttonItem15.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 3, 1311665043), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(13, 2, 1311664439)), true);
        context.buttonItem15.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(16, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 6, 1659749885)), true);
        // copyItem and pasteItem are assigned one after the other, but their images come from
        // unrelated arguments. Each item's files can be changed on its own.
        copyItem.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(15, 4, 1311665044), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(13, 0, 1311664470)), true);
        copyItem.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 5, 1311665045), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630847268, null)), true);
        pasteItem.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(5, 0, 1311665040), IndicatorSerialization.LookupException.LookupString(1351681581, 4, null)), true);
        pasteItem.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(14, 3, 1311665043), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 0, 1659749849)), true);
        watchButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(20, 8, 1311665048), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 2, 1311664497)), true);
        // The watchButton hover arguments (2, null, 630847240, null) repeat in the buttonItem16
        // hover call below. Each call still loads separately.
        watchButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 2, 1311665042), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630847240, null)), true);
        commentButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 1, 1311665041), IndicatorSerialization.LookupException.LookupString(1351681473, 8, null)), true);
        commentButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(10, 8, 1311665048), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630847309, null)), true);
        uncommentButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(26, 4, 1311664433)), true);
        uncommentButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(28, 1, 1311665041), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 2, 1659749881)), true);
        indentButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(29, 1, 1311664471)), true);
        indentButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 1, 1311665041), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630847277, null)), true);
        // closeButton is a different member from the CloseButton assigned earlier, and the two use
        // different arguments for both their normal and hover images.
        closeButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(0, 0, 1311665040), IndicatorSerialization.LookupException.LookupString(1351681582, 7, null)), true);
        closeButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(9, 2, 1311665042), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 8, 1659749841)), true);
        context.buttonItem16.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(3, 5, 1311665045), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(7, 1, 1311664498)), true);
        context.buttonItem16.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(4, 0, 1311665040), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630847240, null)), true);
        // clearRecentButton and pinRecentButton take their images from their own calls. Nothing
        // ties them to recentFileOneButton or recentFileTwoButton above.
        clearRecentButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(3, 6, 1311665046), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(11, 3, 1311664543)), true);
        clearRecentButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 8, 1311665048), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630847470, null)), true);
        pinRecentButton.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 6, 1311665046), IndicatorSerialization.LookupException.LookupString(1351681549, 2, null)), true);
        pinRecentButton.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(22, 5, 1311665045), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 2, 1659749792)), true);
        context.buttonItem17.Image = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(4, 7, 1311665047), IndicatorSerialization.LookupException.LookupString(1351681639, 7, null)), true);
        // This hover image is the last assignment in the method. Callers can count on every Image
        // and HoverImage above having been set only if the method returned without throwing.
        context.buttonItem17.HoverImage = LoadIconImage(Path.Combine(baseFolder, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 1, 1311665041), jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630847451, null)), true);
    }
}
}
