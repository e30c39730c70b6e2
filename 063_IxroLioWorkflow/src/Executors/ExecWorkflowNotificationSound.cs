/*
 * Workflow step that plays a notification sound, keeping its settings in a DataNotificationSound
 * container exposed through DataContainer. Sound and RepeatCount read and write that container
 * directly. The Sound setter passes the value through beeUtility.Helper.SetImageToWorkSpace before
 * storing it. The step offers two output branches, OnEvent and OnError, and builds its diagram
 * node with three colored status children.
 */
using calneVo;
using IxroLio.UI;
using IxroLio.Workflow.Diagram;
using System.Collections.Generic;
using System.Drawing;

namespace IxroLio.Workflow.Executors
{
	public class ExecWorkflowNotificationSound : WorkflowExecutor
	{
		public override object DataContainer
		{
			get
			{
				return dataNotificationSound;
			}
			set
			{
				// The as-cast stores null for any value that is not a DataNotificationSound.
				dataNotificationSound = (value as DataNotificationSound);
			}
		}

		public string Sound
		{
			get
			{
				return dataNotificationSound.Sound;
			}
			set
			{
				// The stored path is whatever SetImageToWorkSpace returns, so reading Sound back
				// may not give the exact string that was assigned.
				dataNotificationSound.Sound = beeUtility.Helper.SetImageToWorkSpace(value);
			}
		}

		public int RepeatCount
		{
			get
			{
				return dataNotificationSound.RepeatCount;
			}
			set
			{
				dataNotificationSound.RepeatCount = value;
			}
		}

		public override List<eWorkflowExecutorType> OutputBranchs
		{
			get
			{
				// A new list is built on each call, so a caller changing it does not affect the
				// step.
				return new List<eWorkflowExecutorType>
				{
					eWorkflowExecutorType.OnEvent,
					eWorkflowExecutorType.OnError
				};
			}
		}

		public override Image WorkflowFunctionImage
		{
			get
			{
				return ImageLibrary.GetWorkflowStandardImageProcessGrouper(eImageRequest.Extended, eButtonColor.BlueWithBackground, 16);
			}
		}

		public override Image NodeFunctionImage
		{
			get
			{
				return ImageLibrary.GetSpeakerPlayback(eImageRequest.Standard);
			}
		}

		public ExecWorkflowNotificationSound()
		{
			type = eWorkflowExecutorType.NotificationSound;
		}

		internal override void ClearReferencedExecutor(galdaLio.Strategies.StrategyContext strategyContext)
		{
		}

		public override RectangleNode SetupNode(BaseElement sourceElement = null, RectangleNode tree = null)
		{
			RectangleNode rectangleNode = base.SetupNode(sourceElement, tree);
			// Each status child is linked to the base node only through TreeSourceElement, with an
			// ID made from this executor plus AllGood, Warning or NotGood. Only the base node is
			// returned.
			RectangleNode rectangleNode2 = new RectangleNode();
			rectangleNode2.SetID(this, "AllGood");
			rectangleNode2.TreeSourceElement = rectangleNode;
			rectangleNode2.SetColorAs(eColors.AllGood);
			RectangleNode rectangleNode3 = new RectangleNode();
			rectangleNode3.SetID(this, "Warning");
			rectangleNode3.TreeSourceElement = rectangleNode;
			rectangleNode3.SetColorAs(eColors.Warning);
			RectangleNode rectangleNode4 = new RectangleNode();
			rectangleNode4.SetID(this, "NotGood");
			rectangleNode4.TreeSourceElement = rectangleNode;
			rectangleNode4.SetColorAs(eColors.NotGood);
			return rectangleNode;
		}
	}
}
