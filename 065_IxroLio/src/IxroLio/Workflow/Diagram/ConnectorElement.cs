using System;

using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using calneVo;
namespace IxroLio.Workflow.Diagram
{
	/// <summary>Classe base per gli elementi connettori dei nodi di diagramma.</summary>
	/// <remarks>
	///<para>Un connettore non ha un contenuto e non ha connettori aggiuntivi.</para>
	/// </remarks>
	[Serializable]
	public class ConnectorElement : RectangleElement, App.Labels.IControllable
	{
		/// <summary>Numero magico per la persistenza.</summary>
		internal const int MAGIC_NUMBER = 282632093;
		/// <summary>Versione del salvataggio su BinaryWriter.</summary>
		private const int BINARYWRITER_VERSION = 2;

		/// <summary>Elemento proprietario di questo oggetto.</summary>
		private NodeElement parentElement;

		/// <summary>ID dell'elemento proprietario di questo oggetto.</summary>
		[OptionalField(VersionAdded = 2)]
		private Guid m_parentID = Guid.Empty;

		/// <summary>Indice di questo connettore nell'elemento padre.</summary>
		[OptionalField(VersionAdded = 3)]
		private int m_parentConnectorIndex = -1;
		
		/// <summary>
		/// <para>Indice del connettore padre di questo connettore dell'elemento padre di questo connettore.</para>
		/// <para>Valore -1: non ancora assegnato.</para>
		/// </summary>
		internal int ParentConnectorIndex {get{return m_parentConnectorIndex;}}
		
		/// <summary>Creazione connettore.</summary>
		/// <param name="parent">Elemento padre proprietario di questo oggetto.</param>
		internal ConnectorElement(NodeElement parent):base(new Rectangle(0,0,0,0))
		{

			parentElement = parent;
			if(parent != null)
				m_parentID = parent.ID;

			borderColor = App.Labels.RightAngleLinkLabelController.GetColor(516, 'ɬ');
			borderWidth = 1;
			fillColor1 = App.Labels.RoundedShapeElement.PickColor('ʠ', 718);
			fillColor2 = Color.Empty;
		}
		/// <summary>Creazione connettore.</summary>
		private ConnectorElement()
		{

			parentElement = null;
			m_parentID = Guid.Empty;

			borderColor = App.Labels.RightAngleLinkLabelController.GetColor(387, 'ǫ');
			borderWidth = 1;
			fillColor1 = App.Labels.RoundedShapeElement.PickColor('\u0008', 102);
			fillColor2 = Color.Empty;
		}

		#region "Parenting"


		/// <summary>Elemento proprietario di questo oggetto.</summary>
		public NodeElement ParentElement 
		{
			get 
			{return parentElement;}

			set 
			{
				parentElement = value;

				// This keeps the ID in step with the owner. A null owner resets it to Guid.Empty.
				if(value != null)
					m_parentID = value.ID;
				else
					m_parentID = Guid.Empty;
			}
		}
		/// <summary>
		/// <para>ID dell'elemento proprietario di questo oggetto.</para>
		/// <para>Ogni volta che il il parent element viene modificato viene trasferito il suo ID in questa proprietà.</para>
		/// </summary>
		public Guid ParentElementID { get{ return m_parentID;} }

		#endregion

		#region "Collegamenti"
		/// <summary>Iperlink in ingresso connessi a questo connettore.</summary>
		ElementCollection links = new ElementCollection();

		/// <summary>Aggiunge un hyperlink a questo elemento.</summary>
		/// <param name="lnk">ReferenceLinkElement da aggiungere</param>
		/// <remarks>
		///<para>ATTENZIONE: non usare questa routine per aggiungere un hyperlink all'elemento, utilizzare la rotuine HL_AddLink sul designer.</para>
		/// </remarks>
		internal void AddLink(BaseLinkElement lnk)
		{
			// The collection is null after Dispose, so additions and removals then do nothing.
			if(links == null)
				return;

			links.Add(lnk);
		}

		/// <summary>Rimuove un hyperlink da questo elemento.</summary>
		/// <param name="lnk">ReferenceLinkElement da rimuovere</param>
		/// <remarks>
		///<para>ATTENZIONE: non usare questa routine per rimuovere un hyperlink dall'elemento, utilizzare la rotuine HL_RemoveLink sul designer.</para>
		/// </remarks>
		internal void RemoveLink(BaseLinkElement lnk)
		{
			if(links == null)
				return;

			links.Remove(lnk);
		}

		/// <summary>Hyperlinks trovati dietro questo connettore.</summary>
		public ElementCollection Links 
		{
			get {return links;}
		}

		/// <summary>Restituisce la direzione del connettore rispetto all'elemento padre.</summary>
		internal CardinalDirection GetDirection()
		{
			if(parentElement == null)
				return CardinalDirection.Nothing;
				
			Rectangle pr = new Rectangle(parentElement.Location, parentElement.Size);
			// This is the connector's centre relative to the owner's top-left corner. A 10x10
			// connector at (110,50) on an owner at (100,40) gives (15,15).
			Point pt = new Point(this.Location.X - parentElement.Location.X + this.Size.Width/2, this.Location.Y - parentElement.Location.Y + this.Size.Height/2);
			
			return App.Labels.GeometryHelpers.GetCardinalDirection(pr, pt);
		}
		#endregion

		#region "Drag and drop"
		[NonSerialized] 
		private App.Labels.ConnectorSelectionRenderer controller = null;

		App.Labels.ConnectorLink App.Labels.IControllable.GetElement()
		{
			// The renderer is not serialized. It is created lazily on first use and reused
			// afterwards.
			if(controller == null)
				controller = new App.Labels.ConnectorSelectionRenderer(this);

			return controller;
		}

		#endregion

		#region "Move location"
		/// <summary>Posizione dell'angolo alto-sinistra dell'elemento.</summary>
		public override Point Location 
		{
			get {return base.Location;}
			set 
			{
				// An unchanged position returns early, so links are not flagged for recalculation
				// without need.
				if(ElementSelectionEventArgs.PointsEqual(value, this.Location, 639, 858))
					return;
					
				// Links are flagged before the base value changes. Every attached link is flagged,
				// whichever end it uses.
				foreach (BaseLinkElement lnk in links)
					lnk.NeedCalcLink = true;
				
				base.Location = value;
			}
		}
		/// <summary>Dimensione dell'elemento.</summary>
		public override Size Size
		{
			get{return base.Size;}
			set 
			{
				if(App.Labels.GeometryHelpers.RuntimeUtilities.AreSizesEqual(value, this.Size, '˂', 'ʯ'))
					return;
				
				foreach (BaseLinkElement lnk in this.links)
					lnk.NeedCalcLink = true;
				
				base.Size = value;
			}
		}

		#endregion

		#region "Persistenza"
		/// <summary>
		/// <para>Eseguito dopo la deserializzazione.</para>
		/// <para>Inizializza le strutture interne mancanti valorizzando quelle accessorie.</para>
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			// Field initializers do not run during serializer deserialization, so the collection
			// is recreated when it was not restored.
			if(links == null)
				links = new ElementCollection();
		}

		/// <summary>
		/// <para>Executed before deserialization.</para>
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext sc)
		{}
		/// <summary>
		/// <para>Executed after deserialization.</para>
		/// <para>Recupera e prepara gli oggetti per il loro utilizzo corretto post deserializzazione remota.</para>
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext sc)
		{
			ProtoAfterDeserialization();
		}

		/// <summary>Salva questo connettore sul BinaryWriter indicato.</summary>
		/// <param name="bw">Destinazione del salvataggio.</param>
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			if(bw == null)
				return;

			// The payload is built in its own memory buffer and then handed to LoadSave.Write, so
			// the reader can pull the whole block before parsing it.
			using(MemoryStream ms = new MemoryStream())
			{
				using(BinaryWriter w = new BinaryWriter(ms))
				{
					w.Write(MAGIC_NUMBER);
					w.Write(BINARYWRITER_VERSION);

					// Walk the owner's connector array to find this connector's position by
					// reference. The index is only known while an owner is attached; without one,
					// 0 is written.
					int index = 0;
					if(parentElement != null && parentElement.Connectors != null)
					{
						ConnectorElement[] connectors = parentElement.Connectors;
						for(int i = 0; i < connectors.Length; i++)
						{
							if(connectors[i] == this)
								break;
							index++;
						}

						// If the connector is not in the owner's array, the loop ends with index
						// equal to Length, so it falls back to 0.
						if(index >= parentElement.Connectors.Length)
							index = 0;

						// The field is refreshed here so that it matches the value written below.
						m_parentConnectorIndex = index;
					}

					base.INT_SaveBinaryWriter(w);
					App.Labels.RoundedShapeElement.WriteBlock(w, App.Labels.LabelElementController.GuidToBytes(ref m_parentID, 706, '˞'), 188, 157);
					// The index goes last. It is read back only when the stored version is greater
					// than 1.
					w.Write(index);

					LoadSave.Write(bw, ms);
				}
			}
		}

		/// <summary>Legge un connettore dal BinaryReader indicato.</summary>
		/// <param name="br">Sorgente della lettura.</param>
		/// <returns>Il connettore letto o null.</returns>
		internal static ConnectorElement ReadBinaryReader(BinaryReader br)
		{
			if(br == null)
				return null;

			using(MemoryStream ms = new MemoryStream())
			{
				App.Labels.RoundedShapeElement.ReadItems(br, ms, 230, 202);
				return ReadBinaryReader(ms);
			}
		}

		/// <summary>Legge un connettore dallo stream indicato.</summary>
		/// <param name="ms">Sorgente della lettura.</param>
		/// <returns>Il connettore letto o null se i dati non sono validi.</returns>
		internal static ConnectorElement ReadBinaryReader(MemoryStream ms)
		{
			if(ms == null)
				return null;

			// The stream may still be positioned at the end after being filled, so rewind before
			// checking the magic number.
			ms.Seek(0L, SeekOrigin.Begin);
			using(BinaryReader br = new BinaryReader(ms))
			{
				// A wrong magic number means the data is not a connector, so null is returned and
				// nothing is built.
				if(App.Labels.LabelElementController.ReadInt(br, '˯', 766) != MAGIC_NUMBER)
					return null;

				int version = App.Labels.LabelElementController.ReadInt(br, 'Ȏ', 543);

				// The parameterless constructor leaves the owner null. Only its ID is restored,
				// from the bytes read next.
				ConnectorElement ce = new ConnectorElement();
				ce.INT_ReadBinaryReader(br);
				ce.m_parentID = new Guid(Designer.ReadByteArray(br, 16, 429, 'Ǡ'));

				// Version 1 data has no index, so the field keeps -1, meaning not yet assigned.
				if(version > 1)
					ce.m_parentConnectorIndex = br.ReadInt32();

				return ce;
			}
		}
		#endregion

		#region "Disposing"
		/// <summary>
		/// <para>Libera gli oggetti contenuti in questo.</para>
		/// <para>Aggiorna i parametri globali se riferiti agli oggetti.</para>
		/// </summary>
		protected override void Dispose(bool disposing)
		{			
			if(disposing)
			{
				if(controller != null)
				{
					controller.Dispose();
					controller = null;
				}
				if(links != null)
				{
					links.Clear();
					links = null;
				}
			}

			// The owner reference is dropped whether or not disposing is true.
			parentElement = null;

			base.Dispose (disposing);
		}
		#endregion
	}
}
