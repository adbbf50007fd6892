/*
 * Lines up the ports of the software element selected on the current diagram along its edges:
 * receiver and client ports on the left, sender and server ports on the right.
 */
using EA;
using Alea.Common.EaTools;
using System.Collections.Generic;

namespace Alea.UseCases.Other.Layout
{
	internal class Layouter
	{
		internal static void ArrangePorts(Repository eaRepository)
		{
			var eaElement = CurrentDiagramSelection.GetSelectedSoftwareElement(eaRepository);
			if (eaElement == null)
			{
				return;
			}

			DiagramObject componentDiagramObject = null;
			var senderReceiverPorts = new List<DiagramObject>();
			var receiverSenderPorts = new List<DiagramObject>();
			var currentDiagram = eaRepository.GetCurrentDiagram();
			eaRepository.SaveDiagram(currentDiagram.DiagramID);
			foreach (DiagramObject diagramObject in currentDiagram.DiagramObjects)
			{
				var elementID = diagramObject.ElementID;
				if (diagramObject.ElementID == eaElement.ElementID)
				{
					componentDiagramObject = diagramObject;
				}
				else
				{
					var subElement = eaRepository.GetElementByID(elementID);
					// Only ports whose parent is the selected element are arranged, and ports of
					// other stereotypes are ignored.
					if (null != subElement && subElement.ParentID ==  eaElement.ElementID)
					{
						if(subElement.FQStereotype == "Alea::Sender Port")
						{
							senderReceiverPorts.Add(diagramObject);
						}
						else if(subElement.FQStereotype == "Alea::Receiver Port")
						{
							receiverSenderPorts.Add(diagramObject);
						}
						if(subElement.FQStereotype == "Alea::Server Port")
						{
							senderReceiverPorts.Add(diagramObject);
						}
						else if(subElement.FQStereotype == "Alea::Client Port")
						{
							receiverSenderPorts.Add(diagramObject);
						}
					}	
				}
			}

			// Without the element's own object on this diagram there is no position to align to,
			// so nothing moves.
			if (componentDiagramObject == null)
			{
				return;
			}

			// Ports are spread over the element's height plus 30, starting 30 above its top, using
			// integer steps. For example, a height of 90 and three ports give offsets 0, 40 and
			// 80.
			var componentHeight = (componentDiagramObject.bottom - componentDiagramObject.top) + (2*15);
			var counter = 0;
			foreach(var receiverSenderPort in receiverSenderPorts)
			{
				receiverSenderPort.top = (componentDiagramObject.top-30)  + (counter * componentHeight / receiverSenderPorts.Count);
				receiverSenderPort.left = componentDiagramObject.left-7;
				receiverSenderPort.Update();
				counter++;
			}
			counter = 0;
			foreach(var senderReceiverPort in senderReceiverPorts)
			{
				senderReceiverPort.top = (componentDiagramObject.top-30) + (counter * componentHeight / senderReceiverPorts.Count);
				// Each right-hand port spans 14 units centred on the element's right edge, and
				// Update stores the new position.
				senderReceiverPort.left = componentDiagramObject.right-7;
				senderReceiverPort.right = componentDiagramObject.right+7;
				senderReceiverPort.Update();
				counter++;
			}
		}
	}
}
