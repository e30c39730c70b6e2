/*
 * Holds a workflow diagram: one list of elements whose order sets the drawing order, two selection
 * lists, drawing settings and the current editing mode. Editing methods add, link, delete, select
 * and reorder elements and raise change events. PropertyChanged fires for every raised change, and
 * AppearancePropertyChanged also fires for changes that affect drawing. Element AppearanceChanged
 * events are forwarded as ElementPropertyChanged. Separate methods draw the grid, the elements and
 * the selection handles from the same lists. Saving writes the settings and all three collections
 * into a buffer handed to LoadSave, optionally gzip-compressed to a file, and loading rebuilds the
 * document and rewires link connectors and event handlers through ProtoAfterDeserialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;

using App.Labels;
using calneVo;
using zalneBex;

namespace IxroLio.Workflow.Diagram
{
	/// <summary>
	/// Class encapsulating document data.
	/// </summary>
	[Serializable]
	public partial class Document : IDeserializationCallback, IDisposable
	{
		#region Fields

		/// <summary>
		/// Current designer mode; DrawElements tells each node whether it equals
		/// DesignerAction.Connect, and the value is saved in the binary format.
		/// </summary>
		DesignerAction action;
		/// <summary>
		/// Every element of the diagram. A higher index is drawn later within its group and is hit
		/// first by FindElement; links form their own group, which DrawElements always draws before
		/// all other elements.
		/// </summary>
		internal ElementCollection elements = new ElementCollection();
		/// <summary>
		/// Selected elements, a subset of elements; node entries are also kept in selectedNodes, so
		/// the two lists have to be updated together.
		/// </summary>
		private ElementCollection selectedElements = new ElementCollection();
		/// <summary>
		/// Holds only the NodeElement entries of the selection and is kept in step with
		/// selectedElements by the select, clear and delete methods.
		/// </summary>
		private ElementCollection selectedNodes = new ElementCollection();
		
		private bool disposedValue = false;	// per rilevare chiamate ridondanti

		SmoothingMode smoothingMode = SmoothingMode.HighQuality;
		PixelOffsetMode pixelOffsetMode = PixelOffsetMode.HighQuality;
		CompositingQuality compositingQuality = CompositingQuality.HighQuality;
		/// <summary>
		/// When false, SelectElement skips its ElementSelection event; SelectElements clears it for
		/// a batch so that only one event fires at the end.
		/// </summary>
		private bool canFireEvents = true;

		ElementType elementType = ElementType.RectangleNode;
		/// <summary>
		/// Chooses which link class AddLink creates.
		/// </summary>
		LinkType linkType = LinkType.RightAngle;

		private float zoom = 1.0f;

		/// <summary>
		/// These three values are stored and round-tripped through the binary format; the Location
		/// and Size properties read the element collection's window instead.
		/// </summary>
		Point location = new Point(100, 100);
		Size size = new Size(0, 0);
		Size windowSize = new Size(0, 0);

		/// <summary>
		/// Spacing in pixels between grid lines, used by DrawGrid in both directions.
		/// </summary>
		Size gridSize = new Size(50, 50);
		/// <summary>
		/// Alpha 64 out of 255 makes the light gray grid translucent.
		/// </summary>
		Color gridColor = Color.FromArgb(64, 192, 192, 192);

		/// <summary>
		/// The handler fields are excluded from serialization, so a loaded document starts with no
		/// subscribers; only the element subscriptions are restored, by RecreateEventsHandlers.
		/// </summary>
		[NonSerialized]
		private System.EventHandler propertyChanged;

		[NonSerialized]
		private System.EventHandler appearancePropertyChanged;

		[NonSerialized]
		private System.EventHandler elementPropertyChanged;

		[NonSerialized]
		private ElementSelectionEventHandler elementSelection;

		[NonSerialized]
		private ElementDeletedEventHandler elementDeleted;

		#endregion

		#region IDisposable Support
		/// <summary>
		/// Elements are disposed only when disposing is true, but both selection lists are cleared
		/// in either case. Afterwards the collections are null, so the document cannot be used
		/// again; disposedValue turns repeated calls into no-ops.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposedValue)
			{
				if (disposing)
				{
					if (elements != null)
					{
						foreach (BaseElement element in elements)
						{
							if (element != null)
							{
								element.Dispose();
							}
						}
						elements.Clear();
						elements = null;
					}
				}
				if (selectedElements != null)
				{
					selectedElements.Clear();
					selectedElements = null;
				}
				if (selectedNodes != null)
				{
					selectedNodes.Clear();
					selectedNodes = null;
				}
				this.disposedValue = true;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
		}
		#endregion


		#region Public Methods

		/// <summary>
		/// Adds new element to the document.
		/// </summary>
		/// <param name="el"></param>
		public void AddElement(BaseElement el)
		{
			elements.Add(el);
			// Setting ParentDocument and subscribing to AppearanceChanged is what makes later
			// element changes arrive as ElementPropertyChanged; adding the same element twice
			// subscribes the handler twice.
			el.ParentDocument = this;
			el.AppearanceChanged += new EventHandler(Element_AppearanceChanged);
			OnAppearancePropertyChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Adds new elements to the document.
		/// </summary>
		/// <param name="els"></param>
		public void AddElements(ElementCollection els)
		{
			AddElements(els.GetArray());
		}

		/// <summary>
		/// Adds new elements to the document.
		/// </summary>
		/// <param name="els"></param>
		public void AddElements(BaseElement[] els)
		{
			// The collection's calculation is switched off for the loop and switched back on
			// afterwards, rather than being toggled for each element. Each AddElement call still
			// raises its own appearance event.
			elements.EnabledCalc = false;
			foreach (BaseElement element in els)
			{
				AddElement(element);
			}

			elements.EnabledCalc = true;
		}

		/// <summary>
		/// Determins if can add link between given end nodes.
		/// </summary>
		/// <param name="connStart"></param>
		/// <param name="connEnd"></param>
		/// <returns></returns>
		internal static bool CanAddLink(ConnectorElement connStart, ConnectorElement connEnd)
		{
			// Refuses a link from a connector to itself and a link between two connectors of the
			// same parent, so no node can be linked to itself.
			if (connStart == connEnd)
			{
				return false;
			}
			return connStart.ParentElement != connEnd.ParentElement;
		}

		/// <summary>
		/// Adds new link to diagram.
		/// </summary>
		/// <param name="connStart"></param>
		/// <param name="connEnd"></param>
		/// <returns></returns>
		public BaseLinkElement AddLink(ConnectorElement connStart, ConnectorElement connEnd)
		{
			// Returns null, adds nothing and raises no event when CanAddLink refuses the pair or
			// when linkType is not one of the four handled values.
			if (!CanAddLink(connStart, connEnd))
			{
				return null;
			}

			BaseLinkElement link = null;
			switch (linkType)
			{
				case LinkType.Straight: link = new StraightLinkElement(connStart, connEnd); break;
				case LinkType.RightAngle: link = new RightAngleLinkElement(connStart, connEnd); break;
				case LinkType.Yes: link = new YesLinkElement(connStart, connEnd); break;
				case LinkType.No: link = new NoLinkElement(connStart, connEnd); break;
				default: return null;
			}
			elements.Add(link);
			if (link != null)
			{
				// Forwards the link's later AppearanceChanged events as ElementPropertyChanged, as
				// AddElement does for other elements.
				link.AppearanceChanged += new EventHandler(Element_AppearanceChanged);
			}
			OnAppearancePropertyChanged(EventArgs.Empty);

			return link;
		}

		/// <summary>
		/// Deletes existing element and all links associated with it from the document.
		/// </summary>
		/// <param name="el"></param>
		public void DeleteElement(BaseElement el)
		{
			if (el == null)
			{
				return;
			}

			// A connector is only disposed. It stays in elements and in the selection, and no
			// event fires.
			if (el is ConnectorElement)
			{
				el.Dispose();
				return;
			}

			// Links go through DeleteLink, which also cleans up connector lists, intermediate
			// nodes and the selection.
			if (el is BaseLinkElement)
			{
				BaseLinkElement lnk = (BaseLinkElement)el;
				DeleteLink(lnk);
				return;
			}

			NodeElement node = el as NodeElement;
			if (node != null)
			{
				if (node.Connectors != null)
				{
					ConnectorElement[] conns = node.Connectors;
					for (int i = 0; i < conns.Length; i++)
					{
						ConnectorElement conn = conns[i];
						if (conn != null)
						{
							if (conn.Links != null)
							{
								// Runs from the last index down because DeleteLink removes each
								// link from conn.Links, and a forward loop would skip entries as
								// later ones shift.
								for (int n = conn.Links.Count - 1; n >= 0; n--)
								{
									BaseLinkElement lnk = (BaseLinkElement)conn.Links[n];
									DeleteLink(lnk);
								}
							}
						}
					}
				}
				// The node is removed from both selection lists before it leaves the document, so
				// no selection keeps a reference to a disposed element.
				if (selectedNodes.Contains(el))
				{
					selectedNodes.Remove(el);
				}
			}
			if (selectedElements.Contains(el))
			{
				selectedElements.Remove(el);
			}
			// The order is remove, raise AppearancePropertyChanged, raise ElementDeleted, then
			// dispose, so ElementDeleted handlers still receive an undisposed element.
			elements.Remove(el);
			OnAppearancePropertyChanged(EventArgs.Empty);
			OnElementDeleted(el);
			if (el != null)
			{
				el.Dispose();
			}
			el = null;
		}

		/// <summary>
		/// Deletes element at given point (if any exists at the point position).
		/// </summary>
		/// <param name="p"></param>
		public void DeleteElement(Point p)
		{
			// FindElement may return null, which DeleteElement ignores, or a connector, which
			// DeleteElement only disposes.
			BaseElement el = FindElement(p);
			DeleteElement(el);
		}

		/// <summary>
		/// Deletes all selected elements.
		/// </summary>
		public void DeleteSelectedElements()
		{
			selectedElements.EnabledCalc = false;
			selectedNodes.EnabledCalc = false;
			// Runs from the end because each deletion removes entries. The bounds check is needed
			// because deleting a node also deletes its links, and DeleteLink drops those from
			// selectedElements, so the list can shrink by more than one per step. Example: with
			// [link, node] selected and the link attached to the node, deleting index 1 removes
			// both entries, and at i = 0 the count is 0, so the step is skipped.
			for (int i = selectedElements.Count - 1; i >= 0; i--)
			{
				if (i >= selectedElements.Count)
				{
					continue;
				}
				DeleteElement(selectedElements[i]);
			}
			selectedElements.EnabledCalc = true;
			selectedNodes.EnabledCalc = true;
		}

		/// <summary>
		/// Deletes link element.
		/// </summary>
		/// <param name="lnk"></param>
		public void DeleteLink(BaseLinkElement lnk)
		{
			if (lnk == null)
			{
				return;
			}
			
			// The link is detached from both end connectors first, so neither connector still
			// lists it while follow-up deletions walk their links.
			lnk.Connector1.RemoveLink(lnk);
			lnk.Connector2.RemoveLink(lnk);

			// When the link ends at an IntermediateNode, every link leaving that node is deleted
			// as well, recursively. For a chain A -> I1 -> I2 -> B, deleting A -> I1 also removes
			// I1 -> I2 and I2 -> B. The node's OutputLinkType is reset to null.
			IntermediateNode node = lnk.Connector2.ParentElement as IntermediateNode;
			if (node != null)
			{
				// Outgoing links are collected first and deleted afterwards, so elements is not
				// changed while it is being iterated.
				var inputLinks = new List<BaseLinkElement>();
				foreach (BaseElement element in elements)
				{
					BaseLinkElement l = element as BaseLinkElement;
					if (l == null)
					{
						continue;
					}
					if (l.Connector1.ParentElement != node)
					{
						continue;
					}
					inputLinks.Add(l);
				}
				foreach (BaseLinkElement l in inputLinks)
				{
					DeleteLink(l);
				}
				node.OutputLinkType = null;
			}
			if (elements.Contains(lnk))
			{
				elements.Remove(lnk);
			}
			if (selectedElements.Contains(lnk))
			{
				selectedElements.Remove(lnk);
			}

			// Removes the link from the Links list of every connector on every node in the
			// document, not only from its two end connectors.
			foreach (BaseElement element in elements)
			{
				if (element == null)
				{
					continue;
				}
				NodeElement en = element as NodeElement;
				if (en == null)
				{
					continue;
				}

				ConnectorElement[] cons = en.Connectors;
				if (cons == null)
				{
					continue;
				}

				for (int i = 0; i < cons.Length; i++)
				{
					ConnectorElement con = cons[i];
					if (con == null)
					{
						continue;
					}
					if (con.Links == null)
					{
						continue;
					}
					con.Links.Remove(lnk);
				}
			}
			// The event is raised before the link is disposed.
			OnAppearancePropertyChanged(EventArgs.Empty);
			lnk.Dispose();
		}

		/// <summary>
		/// Clears selection.
		/// </summary>
		public void ClearSelection()
		{
			// Always raises ElementSelection, even when nothing was selected; the event carries
			// the now-empty selectedElements.
			selectedElements.Clear();
			selectedNodes.Clear();
			OnElementSelection(this, new ElementSelectionEventArgs(selectedElements));
		}

		/// <summary>
		/// Adds element to selection.
		/// </summary>
		/// <param name="el"></param>
		public void SelectElement(BaseElement el)
		{
			// Every element goes into selectedElements; only NodeElement instances also go into
			// selectedNodes.
			selectedElements.Add(el);
			if (el is NodeElement)
			{
				selectedNodes.Add(el);
			}
			if (canFireEvents)
			{
				OnElementSelection(this, new ElementSelectionEventArgs(selectedElements));
			}
		}

		/// <summary>
		/// Adds elements to selection.
		/// </summary>
		/// <param name="els"></param>
		public void SelectElements(BaseElement[] els)
		{
			selectedElements.EnabledCalc = false;
			selectedNodes.EnabledCalc = false;
			// Per-item events are suppressed through canFireEvents. The finally block restores the
			// flag even if an add throws, and one ElementSelection event with the final selection
			// is raised at the end.
			canFireEvents = false;
			try
			{
				foreach (BaseElement element in els)
				{
					SelectElement(element);
				}
			}
			finally
			{
				canFireEvents = true;
			}
			selectedElements.EnabledCalc = true;
			selectedNodes.EnabledCalc = true;
			OnElementSelection(this, new ElementSelectionEventArgs(selectedElements));
		}

		/// <summary>
		/// Adds elements of given rectangle to selection.
		/// </summary>
		/// <param name="selectionRectangle"></param>
		public void SelectElements(Rectangle selectionRectangle)
		{
			selectedElements.EnabledCalc = false;
			selectedNodes.EnabledCalc = false;

			foreach (BaseElement element in elements)
			{
				// Only IControllable elements are tested, and their controller element is tested
				// against the rectangle. Connectors are never selected this way.
				if (element is IControllable)
				{
					if (((IControllable)element).GetElement().HitTest(selectionRectangle))
					{
						if (!(element is ConnectorElement))
						{
							selectedElements.Add(element);
							if (element is NodeElement)
							{
								selectedNodes.Add(element);
							}
						}
					}
				}
			}
			// With more than one element hit, a link stays selected only if the parents at both of
			// its ends are selected too. Example: A, B, link A-B and link B-C fall in the
			// rectangle, but C does not; A-B stays and B-C is removed. With exactly one hit the
			// filter is skipped, so a link hit on its own stays selected.
			if (selectedElements.Count > 1)
			{
				foreach (BaseElement element in elements)
				{
					BaseLinkElement be = element as BaseLinkElement;
					if (be == null)
					{
						continue;
					}
					if (selectedElements.Contains(be.Connector1.ParentElement) && selectedElements.Contains(be.Connector2.ParentElement))
					{
						continue;
					}
					selectedElements.Remove(be);
				}
			}
			selectedElements.EnabledCalc = true;
			selectedNodes.EnabledCalc = true;
			OnElementSelection(this, new ElementSelectionEventArgs(selectedElements));
		}

		/// <summary>
		/// Adds all elements of document to selection.
		/// </summary>
		public void SelectAllElements()
		{
			// Selects every element except connectors without clearing the existing selection
			// first, and, unlike the other select methods, raises no ElementSelection event.
			selectedElements.EnabledCalc = false;
			selectedNodes.EnabledCalc = false;
			foreach (BaseElement element in elements)
			{
				if (element is ConnectorElement)
				{
					continue;
				}
				selectedElements.Add(element);
				if (element is NodeElement)
				{
					selectedNodes.Add(element);
				}
			}
			selectedElements.EnabledCalc = true;
			selectedNodes.EnabledCalc = true;
		}

		/// <summary>
		/// Finds element at given point.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public BaseElement FindElement(Point point)
		{
			if (elements != null)
			{
				if (elements.Count <= 0)
				{
					return null;
				}
				BaseElement el;
				// The first pass runs from the last index down and ignores links. For each element
				// it returns the first hit among a node's connectors, a container's inner elements
				// or the element itself, in that order. Links are tested only in the second pass,
				// so a node always wins over a link lying across it.
				for (int i = elements.Count - 1; i >= 0; i--)
				{
					el = elements[i];
					if (el is BaseLinkElement)
					{
						continue;
					}

					NodeElement node = el as NodeElement;
					if (node != null)
					{
						ConnectorElement[] conns = node.Connectors;
						// Connectors are tested before the node body, so a point inside both
						// returns the connector.
						for (int n = 0; n < conns.Length; n++)
						{
							ConnectorElement conn = conns[n];
							if (((IControllable)conn).GetElement().HitTest(point))
							{
								return conn;
							}
						}
					}
					if (el is IContainer)
					{
						// A container's inner elements are tried before the container's own hit
						// test, so the deepest element hit is returned.
						BaseElement innerElement = FindInnerElement((IContainer)el, point);
						if (innerElement != null)
						{
							return innerElement;
						}
					}
					if (el is IControllable)
					{
						if (((IControllable)el).GetElement().HitTest(point))
						{
							return el;
						}
					}
				}

				for (int i = elements.Count - 1; i >= 0; i--)
				{
					el = elements[i];
					if (el is BaseLinkElement)
					{
						if (el is IControllable)
						{
							if (((IControllable)el).GetElement().HitTest(point))
							{
								return el;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Hit test of given container on given point.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="hitPos"></param>
		/// <returns></returns>
		private BaseElement FindInnerElement(IContainer parent, Point hitPos)
		{
			// Depth-first search over the container's Elements in list order, not reversed as in
			// FindElement. A nested container's children are tried before the nested container
			// itself; the method returns null when nothing is hit.
			BaseElement el = null;
			foreach (BaseElement element in parent.Elements)
			{
				if (element is IContainer)
				{
					el = FindInnerElement((IContainer)element, hitPos);
					if (el != null)
					{
						return el;
					}
				}

				if (element is IControllable)
				{
					if (((IControllable)element).GetElement().HitTest(hitPos))
					{
						return element;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Moves element up (in z-order).
		/// </summary>
		/// <param name="el"></param>
		public void MoveUpElement(BaseElement el)
		{
			// A higher index means further in front. The last element stays where it is, and no
			// event fires in that case.
			int index = elements.IndexOf(el);
			if (index < elements.Count - 1)
			{
				elements.ChangeIndex(index, index + 1);
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Moves element down (in z-order).
		/// </summary>
		/// <param name="el"></param>
		public void MoveDownElement(BaseElement el)
		{
			// An element already at index 0 stays where it is, and no event fires.
			int index = elements.IndexOf(el);
			if (index != 0)
			{
				elements.ChangeIndex(index, index - 1);
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Brings element to front.
		/// </summary>
		/// <param name="el"></param>
		public void BringToFrontElement(BaseElement el)
		{
			// ChangeIndex is called for each neighbouring pair from the element's index up to the
			// last index, carrying the element up step by step. Example: with four elements and el
			// at index 1, the calls are (1,2) and then (2,3). AppearancePropertyChanged fires even
			// when el was already in front.
			int index = elements.IndexOf(el);
			int endi = index + 1;

			while (endi <= elements.Count - 1)
			{
				elements.ChangeIndex(index, endi);
				index = endi;
				endi++;
			}
			OnAppearancePropertyChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Sends element to back.
		/// </summary>
		/// <param name="el"></param>
		public void SendToBackElement(BaseElement el)
		{
			// Mirrors BringToFrontElement: with el at index 2, the calls are (2,1) and then (1,0).
			int index = elements.IndexOf(el);
			int endi = index - 1;

			while (endi >= 0)
			{
				elements.ChangeIndex(index, endi);
				index = endi;
				endi--;
			}
			OnAppearancePropertyChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Gets starting node element.
		/// </summary>
		/// <returns></returns>
		public BaseElement GetStartNode()
		{
			// Returns the first StartNode in list order, skipping null entries, or null if there
			// is none; any later StartNode is ignored.
			for (int i = 0; i < elements.Count; i++)
			{
				BaseElement element = elements[i];
				if (element == null)
				{
					continue;
				}
				if (element is StartNode)
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets ending node element.
		/// </summary>
		/// <returns></returns>
		public BaseElement GetEndNode()
		{
			// Works like GetStartNode, but for the first EndNode.
			for (int i = 0; i < elements.Count; i++)
			{
				BaseElement element = elements[i];
				if (element == null)
				{
					continue;
				}
				if (element is EndNode)
				{
					return element;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets all descending nodes.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public List<BaseElement> Descend(BaseElement parent)
		{
			var res = new List<BaseElement>();
			foreach (var element in elements)
			{
				BaseLinkElement link = element as BaseLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link.Connector1.ParentElement != parent)
				{
					continue;
				}
				// Compares exact types, so a subclass of YesLinkElement or NoLinkElement is not
				// skipped here, unlike with the is tests in HasGenericLink.
				if (link.GetType() == typeof(YesLinkElement))
				{
					continue;
				}
				if (link.GetType() == typeof(NoLinkElement))
				{
					continue;
				}
				var node = link.Connector2.ParentElement as IntermediateNode;
				if (node != null)
				{
					// The recursion applies the same filter, so Yes or No links leaving the
					// intermediate node are not followed.
					foreach (var nell in Descend(node))
					{
						if (res.Contains(nell))
						{
							continue;
						}
						res.Add(nell);
					}
					continue;
				}
				if (res.Contains(link.Connector2.ParentElement))
				{
					continue;
				}
				res.Add(link.Connector2.ParentElement);
			}
			return res;
		}


		/// <summary>
		/// Gets all descending yes-nodes.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public List<BaseElement> DescendYes(BaseElement parent)
		{
			var res = new List<BaseElement>();
			foreach (var element in elements)
			{
				BaseLinkElement link = element as BaseLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link.Connector1.ParentElement != parent)
				{
					continue;
				}
				if (link.GetType() != typeof(YesLinkElement))
				{
					continue;
				}
				var node = link.Connector2.ParentElement as IntermediateNode;
				if (node != null)
				{
					foreach (var nell in DescendYes(node))
					{
						if (res.Contains(nell))
						{
							continue;
						}
						res.Add(nell);
					}
					continue;
				}
				if (res.Contains(link.Connector2.ParentElement))
				{
					continue;
				}
				res.Add(link.Connector2.ParentElement);
			}
			return res;
		}

		/// <summary>
		/// Gets all descending no-nodes.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns></returns>
		public List<BaseElement> DescendNo(BaseElement parent)
		{
			// Counterpart of DescendYes for links whose exact type is NoLinkElement.
			var res = new List<BaseElement>();
			foreach (var element in elements)
			{
				BaseLinkElement link = element as BaseLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link.Connector1.ParentElement != parent)
				{
					continue;
				}
				if (link.GetType() != typeof(NoLinkElement))
				{
					continue;
				}
				var node = link.Connector2.ParentElement as IntermediateNode;
				if (node != null)
				{
					foreach (var nell in DescendNo(node))
					{
						if (res.Contains(nell))
						{
							continue;
						}
						res.Add(nell);
					}
					continue;
				}
				if (res.Contains(link.Connector2.ParentElement))
				{
					continue;
				}
				res.Add(link.Connector2.ParentElement);
			}
			return res;
		}

		/// <summary>
		/// Determines if element has generic link.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public bool HasGenericLink(BaseElement element)
		{
			// Every link that is neither Yes nor No counts as generic here. The type test is
			// "is", so subclasses count.
			foreach (BaseElement el in elements)
			{
				BaseLinkElement link = el as BaseLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link is YesLinkElement || link is NoLinkElement)
				{
					continue;
				}
				if (link.Connector1.ParentElement != element)
				{
					continue;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines if element has output Yes-link.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public bool HasYesLink(BaseElement element)
		{
			// The as cast also matches subclasses of YesLinkElement; the method returns true as
			// soon as one such link starts at element.
			foreach (BaseElement el in elements)
			{
				YesLinkElement link = el as YesLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link.Connector1.ParentElement != element)
				{
					continue;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines if element has output No-link.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public bool HasNoLink(BaseElement element)
		{
			foreach (BaseElement el in elements)
			{
				// The as cast also matches subclasses of NoLinkElement.
				NoLinkElement link = el as NoLinkElement;
				if (link == null)
				{
					continue;
				}
				if (link.Connector1.ParentElement != element)
				{
					continue;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Calculates window location and size of document.
		/// </summary>
		/// <param name="forceCalc"></param>
		internal void CalcWindow(bool forceCalc)
		{
			// Forwards to all three collections; Location and Size then read the window computed
			// by elements.
			elements.CalcWindow(forceCalc);
			selectedElements.CalcWindow(forceCalc);
			selectedNodes.CalcWindow(forceCalc);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets document elements.
		/// </summary>
		public ElementCollection Elements
		{
			get
			{
				return elements;
			}
		}

		/// <summary>
		/// Gets selected elements.
		/// </summary>
		public ElementCollection SelectedElements
		{
			get
			{
				return selectedElements;
			}
		}

		/// <summary>
		/// Gets selected node elements.
		/// </summary>
		public ElementCollection SelectedNodes
		{
			get
			{
				return selectedNodes;
			}
		}

		/// <summary>
		/// Gets document window location.
		/// </summary>
		public Point Location
		{
			get
			{
				// Comes from the element collection's window, not from the location field.
				return elements.WindowLocation;
			}			
		}

		/// <summary>
		/// Gets document size.
		/// </summary>
		public Size Size
		{
			get
			{
				return elements.WindowSize;
			}
		}

		/// <summary>
		/// Sets size of window area.
		/// </summary>
		internal Size WindowSize
		{
			set
			{
				// The value is stored here and written out by SaveBinaryWriter.
				windowSize = value;
			}
		}

		/// <summary>
		/// Gets or sets smoothing mode of diagram (used for drawing).
		/// </summary>
		public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get
			{
				return smoothingMode;
			}
			set
			{
				// Drawing setters raise AppearancePropertyChanged, which also raises
				// PropertyChanged. Every assignment raises the events, even when the value is
				// unchanged.
				smoothingMode = value;
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets pixel offset mode of diagram (used for drawing).
		/// </summary>
		public System.Drawing.Drawing2D.PixelOffsetMode PixelOffsetMode
		{
			get
			{
				return pixelOffsetMode;
			}
			set
			{
				pixelOffsetMode = value;
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets compositing quality of diagram (used for drawing).
		/// </summary>
		public System.Drawing.Drawing2D.CompositingQuality CompositingQuality
		{
			get
			{
				return compositingQuality;
			}
			set
			{
				compositingQuality = value;
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets designer action mode.
		/// </summary>
		public DesignerAction Action
		{
			get
			{
				return action;
			}
			set
			{
				// Mode setters raise only PropertyChanged, not AppearancePropertyChanged.
				action = value;
				OnPropertyChanged(EventArgs.Empty);
			}

		}

		/// <summary>
		/// Gets or sets zoom of diagram (used for drawing).
		/// </summary>
		public float Zoom
		{
			get
			{
				return zoom;
			}
			set
			{
				zoom = value;
				OnPropertyChanged(EventArgs.Empty);
			}

		}

		/// <summary>
		/// Gets or sets element type (used for adding element on image).
		/// </summary>
		public ElementType ElementType
		{
			get
			{
				return elementType;
			}
			set
			{
				elementType = value;
				OnPropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets link type (used for adding link on image).
		/// </summary>
		public LinkType LinkType
		{
			get
			{
				return linkType;
			}
			set
			{
				linkType = value;
				OnPropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets size of grid cell (used for drawing grid).
		/// </summary>
		public Size GridSize
		{
			get
			{
				return gridSize;
			}
			set
			{
				gridSize = value;
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets color of grid (used for drawing).
		/// </summary>
		public Color GridColor
		{
			get
			{
				return gridColor;
			}
			set
			{
				gridColor = value;
				OnAppearancePropertyChanged(EventArgs.Empty);
			}
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws all document elements to graphics area.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clippingRegion"></param>
		internal void DrawElements(Graphics g, Rectangle clippingRegion)
		{
			// Links are drawn in a first pass and everything else in a second, so other elements
			// always cover links whatever their positions in elements. Each label is drawn right
			// after its element. Any exception is logged and ends drawing for this call.
			try
			{
				if (g == null)
				{
					return;
				}
				if (elements == null)
				{
					return;
				}
				foreach (BaseElement element in elements)
				{
					if (element == null)
					{
						continue;
					}
					if ((element is BaseLinkElement) && NeedDrawElement(element, clippingRegion))
					{
						element.Draw(g);
						ILabelElement le = element as ILabelElement;
						if (le != null)
						{
							le.Label.Draw(g);
						}
					}
				}

				foreach (BaseElement element in elements)
				{
					if (element == null)
					{
						continue;
					}
					if (element is BaseLinkElement)
					{
						continue;
					}
					if (!NeedDrawElement(element, clippingRegion))
					{
						continue;
					}
					NodeElement node = element as NodeElement;
					if (node != null)
					{
						// Nodes receive a flag that is true only while the designer is in Connect
						// mode.
						node.Draw(g, action == DesignerAction.Connect);
					}
					else
					{
						element.Draw(g);
					}
					ILabelElement le = element as ILabelElement;
					if (le != null)
					{
						le.Label.Draw(g);
					}
				}
			}
			catch(Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Determines if element needs to be drawn.
		/// </summary>
		/// <param name="el"></param>
		/// <param name="clippingRegion"></param>
		/// <returns></returns>
		private static bool NeedDrawElement(BaseElement el, Rectangle clippingRegion)
		{
			// Invisible elements are skipped. The bounds are widened by 5 pixels on each side
			// before the clip test; for example, a 20 by 20 rectangle at (10,10) is tested as 30
			// by 30 at (5,5).
			if (!el.Visible)
			{
				return false;
			}
			Rectangle rect = el.GetUnsignedRectangle();
			rect.Inflate(5, 5);
			return clippingRegion.IntersectsWith(rect);
		}

		/// <summary>
		/// Draws selections to graphics area.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clippingRegion"></param>
		internal void DrawSelections(Graphics g, Rectangle clippingRegion)
		{
			if (selectedElements == null)
			{
				return;
			}

			// Draws each selected element's controller, from last to first. For a selected link
			// the controllers of both end connectors are drawn too; the clipping region is not
			// used.
			for (int i = selectedElements.Count - 1; i >= 0; i--)
			{
				if (!(selectedElements[i] is IControllable))
				{
					continue;
				}

				((IControllable)selectedElements[i]).GetElement().Draw(g);

				BaseLinkElement link = selectedElements[i] as BaseLinkElement;
				if (link != null)
				{
					((IControllable)link.Connector1).GetElement().Draw(g);
					((IControllable)link.Connector2).GetElement().Draw(g);
				}
			}
		}


		/// <summary>
		/// Draws grid to graphics area.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="clippingRegion"></param>
		internal void DrawGrid(Graphics g, Rectangle clippingRegion)
		{
			if (g == null)
			{
				return;
			}

			// The pen is filled with a diagonal hatch of gridColor over transparent.
			var pen = new Pen(new HatchBrush(HatchStyle.DarkUpwardDiagonal, gridColor, Color.Transparent));
			try
			{
				// Lines start at 0 and repeat every gridSize up to the clip's right and bottom
				// edges, not from its left or top. Example: a right edge of 120 and a width of 50
				// give vertical lines at x = 0, 50 and 100.
				int right = clippingRegion.Right;
				int bottom = clippingRegion.Bottom;

				int x = 0;
				while (x < right)
				{
					g.DrawLine(pen, x, 0, x, bottom);
					x += gridSize.Width;
				}

				int y = 0;
				while (y < bottom)
				{
					g.DrawLine(pen, 0, y, right, y);
					y += gridSize.Height;
				}
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		#endregion

		#region Events
		public event EventHandler PropertyChanged
		{
			add
			{
				// Lock-free subscription: read the current delegate, try to swap in the combined
				// one with CompareExchange, and retry if another thread changed the field in
				// between. Every event below uses the same pattern.
				EventHandler eventHandler = this.propertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.propertyChanged, (EventHandler)Delegate.Combine(eh, value), eh);
				}
				while (eventHandler != eh);
			}
			remove
			{
				EventHandler eventHandler = this.propertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.propertyChanged, (EventHandler)Delegate.Remove(eh, value), eh);
				}
				while (eventHandler != eh);
			}
		}

		protected virtual void OnPropertyChanged(EventArgs e)
		{
			// The field is copied to a local first, so a concurrent unsubscribe cannot make it
			// null between the check and the call.
			EventHandler eh = propertyChanged;
			if (eh == null)
			{
				return;
			}
			eh(this, e);
		}

		public event EventHandler AppearancePropertyChanged
		{
			add
			{
				EventHandler eventHandler = this.appearancePropertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.appearancePropertyChanged, (EventHandler)Delegate.Combine(eh, value), eh);
				}
				while (eventHandler != eh);
			}
			remove
			{
				EventHandler eventHandler = this.appearancePropertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.appearancePropertyChanged, (EventHandler)Delegate.Remove(eh, value), eh);
				}
				while (eventHandler != eh);
			}
		}
		protected virtual void OnAppearancePropertyChanged(EventArgs e)
		{
			// PropertyChanged is raised first and AppearancePropertyChanged second, so a listener
			// on both gets two calls for one appearance change.
			OnPropertyChanged(e);

			EventHandler eh = appearancePropertyChanged;
			if (eh == null)
			{
				return;
			}
			eh(this, e);
		}

		public event EventHandler ElementPropertyChanged
		{
			add
			{
				EventHandler eventHandler = this.elementPropertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.elementPropertyChanged, (EventHandler)Delegate.Combine(eh, value), eh);
				}
				while (eventHandler != eh);
			}
			remove
			{
				EventHandler eventHandler = this.elementPropertyChanged;
				EventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.elementPropertyChanged, (EventHandler)Delegate.Remove(eh, value), eh);
				}
				while (eventHandler != eh);
			}
		}
		protected virtual void OnElementPropertyChanged(object sender, EventArgs e)
		{
			// The original sender is passed on, so handlers see the changed element rather than
			// the document.
			EventHandler eh = elementPropertyChanged;
			if (eh == null)
			{
				return;
			}
			eh(sender, e);
		}

		public event ElementSelectionEventHandler ElementSelection
		{
			add
			{
				var eventHandler = elementSelection;
				ElementSelectionEventHandler eh;
				do
				{
					eh = eventHandler;
					// The + and - operators on the typed delegate do what Delegate.Combine and
					// Delegate.Remove do in the events above.
					eventHandler = Interlocked.CompareExchange(ref elementSelection, eh + value, eh);
				}
				while (eventHandler != eh);
			}
			remove
			{
				var eventHandler = elementSelection;
				ElementSelectionEventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref elementSelection, eh - value, eh);
				}
				while (eventHandler != eh);
			}
		}
		protected virtual void OnElementSelection(object sender, ElementSelectionEventArgs e)
		{
			if (elementSelection == null)
			{
				return;
			}
			elementSelection(sender, e);
		}

		public event ElementDeletedEventHandler ElementDeleted
		{
			add
			{
				var eventHandler = elementDeleted;
				ElementDeletedEventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref elementDeleted, eh + value, eh);
				}
				while (eventHandler != eh);
			}
			remove
			{
				var eventHandler = elementDeleted;
				ElementDeletedEventHandler eh;
				do
				{
					eh = eventHandler;
					eventHandler = Interlocked.CompareExchange(ref elementDeleted, eh - value, eh);
				}
				while (eventHandler != eh);
			}
		}
		protected virtual void OnElementDeleted(BaseElement element)
		{
			if (elementDeleted == null)
			{
				return;
			}
			// The sender is always the document; the deleted element is passed as the second
			// argument.
			elementDeleted(this, element);
		}

		private void RecreateEventsHandlers()
		{
			// Subscribes the document to each element's AppearanceChanged again after loading;
			// each call adds another subscription.
			foreach (BaseElement element in elements)
			{
				element.AppearanceChanged += new EventHandler(Element_AppearanceChanged);
			}
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		private void Element_AppearanceChanged(object sender, EventArgs e)
		{
			OnElementPropertyChanged(sender, e);
		}

		#endregion

		#region Serialization support
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The runtime serializer calls this once the object graph is complete, and it runs the
			// same repair step that ReadBinaryReader calls.
			ProtoAfterDeserialization();
		}
		private void ProtoAfterDeserialization()
		{
			// Missing collections are recreated empty before links are repaired.
			if (elements == null)
			{
				elements = new ElementCollection();
			}
			if (selectedElements == null)
			{
				selectedElements = new ElementCollection();
			}
			if (selectedNodes == null)
			{
				selectedNodes = new ElementCollection();
			}

			// Maps element IDs to elements; when IDs repeat, the later element replaces the
			// earlier one.
			var els = new Dictionary<Guid, BaseElement>();
			foreach (BaseElement element in elements)
			{
				if (element == null)
				{
					continue;
				}
				if (els.ContainsKey(element.ID))
				{
					els.Remove(element.ID);
				}
				els.Add(element.ID, element);
			}

			var delLinks = new List<BaseElement>();
			var yesLinks = new List<Tuple<ConnectorElement, ConnectorElement>>();
			var noLinks = new List<Tuple<ConnectorElement, ConnectorElement>>();
			var otherLinks = new List<Tuple<ConnectorElement, ConnectorElement>>();
			foreach (BaseElement element in elements)
			{
				BaseLinkElement lnk = element as BaseLinkElement;
				if (lnk == null)
				{
					continue;
				}
				ConnectorElement conn1 = null;
				ConnectorElement conn2 = null;
				bool relinked = false;
				// Each connector gets this document as its parent. If its parent node is missing,
				// it is looked up by ParentElementID, and that node's own connector at
				// ParentConnectorIndex is taken when the index lies within the node's Connectors
				// array.
				if (lnk.Connector1 != null)
				{
					lnk.Connector1.ParentDocument = this;
					if (lnk.Connector1.ParentElement == null)
					{
						BaseElement be;
						els.TryGetValue(lnk.Connector1.ParentElementID, out be);
						if (be != null)
						{
							NodeElement el2 = be as NodeElement;
							lnk.Connector1.ParentElement = el2;
							if (el2 != null && el2.Connectors != null
								&& lnk.Connector1.ParentConnectorIndex >= 0
								&& lnk.Connector1.ParentConnectorIndex < el2.Connectors.Length)
							{
								conn1 = el2.Connectors[lnk.Connector1.ParentConnectorIndex];
							}
							relinked = true;
						}
					}
				}
				if (lnk.Connector2 != null)
				{
					lnk.Connector2.ParentDocument = this;
					if (lnk.Connector2.ParentElement == null)
					{
						BaseElement be;
						els.TryGetValue(lnk.Connector2.ParentElementID, out be);
						if (be != null)
						{
							NodeElement el2 = be as NodeElement;
							lnk.Connector2.ParentElement = el2;
							if (el2 != null && el2.Connectors != null
								&& lnk.Connector2.ParentConnectorIndex >= 0
								&& lnk.Connector2.ParentConnectorIndex < el2.Connectors.Length)
							{
								conn2 = el2.Connectors[lnk.Connector2.ParentConnectorIndex];
							}
							relinked = true;
						}
					}
				}
				// When both ends resolve to connectors of a node, the stored link is scheduled for
				// removal and rebuilt between those connectors. Yes and No links keep their kind,
				// and any other kind becomes a RightAngleLinkElement. Otherwise, if at least one
				// end got its parent back, InitLinks rebinds the link to its existing connectors.
				if (conn1 != null && conn2 != null)
				{
					delLinks.Add(lnk);
					var t = new Tuple<ConnectorElement, ConnectorElement>(conn1, conn2);
					if (lnk is YesLinkElement)
					{
						yesLinks.Add(t);
					}
					else if (lnk is NoLinkElement)
					{
						noLinks.Add(t);
					}
					else
					{
						otherLinks.Add(t);
					}
					continue;
				}
				if (relinked)
				{
					lnk.InitLinks(lnk.Connector1, lnk.Connector2);
				}
			}

			// Removal waits until the loop over elements has finished; replaced links are also
			// dropped from both selection lists.
			foreach (BaseElement element in delLinks)
			{
				elements.Remove(element);
				selectedElements.Remove(element);
				selectedNodes.Remove(element);
			}

			foreach (Tuple<ConnectorElement, ConnectorElement> t in yesLinks)
			{
				if (t.Item1 == null)
				{
					continue;
				}
				if (t.Item2 == null)
				{
					continue;
				}
				// Every rebuilt link is made visible with a border width of 2.
				BaseLinkElement lk = new YesLinkElement(t.Item1, t.Item2) { Visible = true, BorderWidth = 2 };
				elements.Add(lk);
			}

			foreach (Tuple<ConnectorElement, ConnectorElement> t in noLinks)
			{
				if (t.Item1 == null)
				{
					continue;
				}
				if (t.Item2 == null)
				{
					continue;
				}
				BaseLinkElement lk = new NoLinkElement(t.Item1, t.Item2) { Visible = true, BorderWidth = 2 };
				elements.Add(lk);
			}

			foreach (Tuple<ConnectorElement, ConnectorElement> t in otherLinks)
			{
				if (t.Item1 == null)
				{
					continue;
				}
				if (t.Item2 == null)
				{
					continue;
				}
				BaseLinkElement lk = new RightAngleLinkElement(t.Item1, t.Item2) { Visible = true, BorderWidth = 2 };
				elements.Add(lk);
			}

			// Runs last, so the rebuilt links also get their AppearanceChanged subscription.
			RecreateEventsHandlers();
		}

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			// A null writer makes the method return without writing anything.
			if (bw == null)
			{
				return;
			}
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				BinaryWriter rawBw = null;
				try
				{
					rawBw = new BinaryWriter(ms);

					// Fields go into an in-memory buffer in a fixed order that ReadBinaryReader
					// reads back field by field, so adding or reordering a field here must be
					// mirrored there.
					rawBw.Write(MAGIC_NUMBER);
					rawBw.Write(BINARYWRITER_VERSION);
					rawBw.Write((int)smoothingMode);
					rawBw.Write((int)pixelOffsetMode);
					rawBw.Write((int)compositingQuality);
					rawBw.Write((int)action);
					rawBw.Write((int)elementType);
					rawBw.Write((int)linkType);
					SerializationSupport.SaveElementCollection(rawBw, elements);
					SerializationSupport.SaveElementCollection(rawBw, selectedElements);
					SerializationSupport.SaveElementCollection(rawBw, selectedNodes);
					rawBw.Write(canFireEvents);
					rawBw.Write(zoom);
					rawBw.Write(location.X);
					rawBw.Write(location.Y);
					rawBw.Write(size.Width);
					rawBw.Write(size.Height);
					rawBw.Write(windowSize.Width);
					rawBw.Write(windowSize.Height);
					rawBw.Write(gridSize.Width);
					rawBw.Write(gridSize.Height);
					// ToArgb packs alpha and colour into one int, so the grid's translucency
					// survives the round trip.
					rawBw.Write(gridColor.ToArgb());
					// The whole buffer is handed to LoadSave.Write together with the caller's
					// writer; ReadBinaryReader gets it back with LoadSave.Read.
					LoadSave.Write(bw, ms);
				}
				finally
				{
					if (rawBw != null)
					{
						rawBw.Dispose();
						rawBw = null;
					}
				}
			}
			finally
			{
				if (ms != null)
				{
					ms.Dispose();
					ms = null;
				}
			}
		}

		internal static Document ReadBinaryReader(BinaryReader br)
		{
			// Returns null for a null reader or when the buffer does not start with MAGIC_NUMBER.
			// Other format errors surface as exceptions, which LoadFromFile and LoadFromStream
			// catch.
			if (br == null)
			{
				return null;
			}

			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();

				LoadSave.Read(br, ms);
				// Rewinds the filled buffer so reading starts at the magic number.
				ms.Seek(0, SeekOrigin.Begin);

				BinaryReader rawBr = null;
				try
				{
					rawBr = new BinaryReader(ms);

					if (rawBr.ReadInt32() != MAGIC_NUMBER)
					{
						return null;
					}
					// The version value is read past without being compared.
					rawBr.ReadInt32();

					Document doc = new Document();
					doc.smoothingMode = (System.Drawing.Drawing2D.SmoothingMode)rawBr.ReadInt32();
					doc.pixelOffsetMode = (System.Drawing.Drawing2D.PixelOffsetMode)rawBr.ReadInt32();
					doc.compositingQuality = (System.Drawing.Drawing2D.CompositingQuality)rawBr.ReadInt32();
					doc.action = (DesignerAction)rawBr.ReadInt32();
					doc.elementType = (ElementType)rawBr.ReadInt32();
					doc.linkType = (LinkType)rawBr.ReadInt32();
					doc.elements = SerializationSupport.ReadElementCollection(rawBr);
					doc.selectedElements = SerializationSupport.ReadElementCollection(rawBr);
					doc.selectedNodes = SerializationSupport.ReadElementCollection(rawBr);
					doc.canFireEvents = rawBr.ReadBoolean();
					doc.zoom = rawBr.ReadSingle();

					int i, j;
					i = rawBr.ReadInt32();
					j = rawBr.ReadInt32();
					doc.location = new Point(i, j);
					i = rawBr.ReadInt32();
					j = rawBr.ReadInt32();
					doc.size = new Size(i, j);

					i = rawBr.ReadInt32();
					j = rawBr.ReadInt32();
					doc.windowSize = new Size(i, j);

					i = rawBr.ReadInt32();
					j = rawBr.ReadInt32();
					doc.gridSize = new Size(i, j);

					doc.gridColor = Color.FromArgb(rawBr.ReadInt32());

					// Rewires link connectors and element handlers, the same step the runtime
					// serializer triggers through OnDeserialization.
					doc.ProtoAfterDeserialization();

					return doc;
				}
				finally
				{
					if (rawBr != null)
					{
						rawBr.Dispose();
						rawBr = null;
					}
				}
			}
			finally
			{
				if (ms != null)
				{
					ms.Dispose();
					ms = null;
				}
			}
		}

		#endregion

		#region File specific

		public bool SaveToFile(string fileName)
		{
			// Returns false for an empty name or on any failure, which is logged. An existing file
			// is deleted before the new one is written.
			if (String.IsNullOrEmpty(fileName))
			{
				return false;
			}

			try
			{
				if (File.Exists(fileName))
				{
					File.Delete(fileName);
				}

				// The nested usings close the writer, then the gzip stream, then the file, which
				// completes the compressed data before the file is closed.
				using (var fs = new FileStream(fileName, FileMode.Create))
				{
					using (var gz = new GZipStream(fs, CompressionMode.Compress, false))
					{
						using (var bw = new BinaryWriter(gz))
						{
							SaveBinaryWriter(bw);
						}
					}
				} 
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				return false;
			}
			return true;
		}

		public static Document LoadFromFile(string fileName)
		{
			// Returns null for an empty name, a missing file or any read error, which is logged.
			if (String.IsNullOrEmpty(fileName))
			{
				return null;
			}
			if (!File.Exists(fileName))
			{
				return null;
			}

			try
			{
				// FileShare.ReadWrite lets the file open even while another handle holds it for
				// writing.
				using (var fs = new FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					using (var gz = new GZipStream(fs, CompressionMode.Decompress, false))
					{
						using (var br = new BinaryReader(gz))
						{
							return ReadBinaryReader(br);
						}
					}
				} 
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				return null;
			}
		}
		#endregion

		#region Stream support
		public List<byte> SaveToStream()
		{
			// Produces the bytes SaveBinaryWriter writes without gzip compression, so the output
			// cannot be used in place of a file from SaveToFile. Any exception returns null
			// without logging.
			try
			{
				MemoryStream ms = null;
				try
				{
					ms = new MemoryStream();
					BinaryWriter bw = null;
					try
					{
						bw = new BinaryWriter(ms);
						SaveBinaryWriter(bw);

						ms.Seek(0, SeekOrigin.Begin);
						return new List<byte>(ms.ToArray());
					}
					finally
					{
						if (bw != null)
						{
							bw.Dispose();
							bw = null;
						}
					}
				}
				finally
				{
					if (ms != null)
					{
						ms.Dispose();
						ms = null;
					}
				}
			}
			catch
			{
				return null;
			}
		}

		public static Document LoadFromStream(List<byte> data)
		{
			// Returns null for null or empty input or on any failure. It expects the uncompressed
			// bytes from SaveToStream, not the contents of a gzip file.
			if (data == null)
			{
				return null;
			}
			if (data.Count < 1)
			{
				return null;
			}

			try
			{
				MemoryStream ms = null;
				try
				{
					ms = new MemoryStream();
					ms.Write(data.ToArray(), 0, data.Count);
					ms.Seek(0, SeekOrigin.Begin);
					BinaryReader br = null;
					try
					{
						br = new BinaryReader(ms);
						return ReadBinaryReader(br);
					}
					finally
					{
						if (br != null)
						{
							br.Dispose();
							br = null;
						}
					}
				}
				finally
				{
					if (ms != null)
					{
						ms.Dispose();
						ms = null;
					}
				}
			}
			catch
			{
				return null;
			}
		}
		#endregion

		#region Constants
		/// <summary>
		/// Written first into every buffer; ReadBinaryReader rejects data that does not start with
		/// it.
		/// </summary>
		const int MAGIC_NUMBER = 475779099;
		/// <summary>
		/// Written right after MAGIC_NUMBER; ReadBinaryReader reads past it without checking it.
		/// </summary>
		const int BINARYWRITER_VERSION = 1;
		#endregion
	}
}
