using System;

namespace IxroLio.Workflow.Diagram {
	
	/// <summary>
	/// Carries the selected elements to selection handlers; holds the collection passed in.
	/// </summary>
	public partial class ElementSelectionEventArgs : EventArgs {
		public ElementSelectionEventArgs(ElementCollection elements) {
			this.elements = elements;
		}
		
		ElementCollection elements;
		public ElementCollection Elements {
			get { return elements; }
		}
		
		public override string ToString()
		{
			// Throws if constructed with a null collection.
			return "Selected " + this.Elements.Count;
		}
	}
}

namespace IxroLio.Workflow.Diagram
{
    // proxy helper the connector calls (not in the source); the trailing arguments are obfuscation
    public partial class ElementSelectionEventArgs
    {
        internal static bool PointsEqual(System.Drawing.Point a, System.Drawing.Point b, int key, int salt) => a == b;
    }
}
