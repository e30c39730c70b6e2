/*
 * Lists the kinds of element a workflow palette can offer.
 */
using System;

namespace IxroLio.Workflow.Designer
{
    public enum PaletteItem { Pointer, Start, End, Condition, Action, GenericLink, YesLink, NoLink, Junction };
}
