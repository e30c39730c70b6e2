/*
 * Static helpers fetch an element's controller through ElementHost, returning null when the
 * element is not hosted or the controller has the wrong type; ElementContext only groups an
 * element with its document, controllers and display state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using IxroLio.Workflow.Diagram;

namespace App.Diagram.Highlighting
{
	internal sealed class ElementUtility
	{
		/// <summary>
		/// Private constructor keeps the class from being instantiated.
		/// </summary>
		private ElementUtility()
		{
		}

		public static ElementHandle GetController(BaseElement element)
		{
			ElementHost host = element as ElementHost;
			if (host == null)
				return null;

			return host.GetController() as ElementHandle;
		}

		public static ILabelController GetLabelController(BaseElement element)
		{
			ElementHost host = element as ElementHost;
			// Both checks must pass: a host that is not an ILabelElement yields null.
			if (host == null || !(element is ILabelElement))
				return null;

			return AsLabelController(host.GetController());
		}

		public static ILabelController AsLabelController(ElementController controller)
		{
			return controller as ILabelController;
		}

		internal sealed class ElementContext
		{
			internal Document Document;
			internal BaseElement Element;
			internal ElementController[] Controllers;
			internal bool IsSelected;
			internal BaseLinkElement Link;
			internal Color HighlightColor;
			internal string Label;
			internal DateTime CreatedAt;
			internal IContainer Components;
			internal bool IsReadOnly;

			internal ElementContext()
			{
			}
		}
	}
}
