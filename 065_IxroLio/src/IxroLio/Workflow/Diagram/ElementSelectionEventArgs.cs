using System;

namespace IxroLio.Workflow.Diagram {
	
	/// <summary>
	/// Carries the selected elements to selection handlers; holds the collection passed in.
	/// </summary>
	public class ElementSelectionEventArgs : EventArgs {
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
