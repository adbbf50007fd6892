/*
 * Keeps the "Alea::Data Receive Point" children of an EA runnable in step with the ReceiverPort
 * elements of an XML runnable, matching them by UUID. Update first deletes EA children whose UUID
 * no longer appears in the XML, then updates matching points or creates new ones, and finally
 * sorts the children into XML order. UUIDs flow both ways: an XML port without one receives the
 * new EA element's UUID and sets xmlHasChanged, so the caller can tell the XML was modified. Each
 * point is linked by a Usage connector to the port named "ppare" plus its name, when that key is
 * in ports.
 */
using Alea.Common.ALRteXmlTools;
using Alea.Common.EaTools;
using EA;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Alea.UseCases.Import.ImportALRteXml
{
    internal abstract class DataReceivePoints
	{
		internal static void Update(Element eaRunnable, XElement xRunnable, Dictionary<string, Element> ports, ref bool xmlHasChanged, ReportMode report)
		{
			var xReceiverPortsByUuid = XmlHelpers.GetXElementsByUuid(xRunnable, new List<string> { "ReceiverPort" });
			// Removal runs before the lookup below, so the dictionary holds only points still
			// present in the XML.
			EaHelpers.RemoveOldEaElements(eaRunnable, "Alea::Data Receive Point", xReceiverPortsByUuid);

			var eaDataReceivePointsByUuid = EaHelpers.GetEaSubElementsByUuid(eaRunnable, "Alea::Data Receive Point");
			AddAndUpdateDataReceivePoints(xRunnable, eaDataReceivePointsByUuid, eaRunnable, ports, ref xmlHasChanged, report);
            EaHelpers.SortChildElements(xRunnable, eaRunnable, "Alea::Data Receive Point", new List<string> { "ReceiverPort" });
        }

		private static void AddAndUpdateDataReceivePoints(XElement xRunnable, Dictionary<string, Element> eaDataReceivePointsByUuid, Element eaRunnable, Dictionary<string, Element> ports, ref bool xmlHasChanged, ReportMode report)
		{
			foreach(var xReceiverPort in xRunnable.Elements())
			{
				if (xReceiverPort.Name.ToString() != "ReceiverPort")
					continue;

				var uuid = XElementTools.GetUuid(xReceiverPort);
				Element eaDataReceivePoint = null;

				// An empty UUID and a UUID unknown in EA both lead to creating a new element.
				if (!string.IsNullOrEmpty(uuid) && eaDataReceivePointsByUuid.ContainsKey(uuid))
				{
					eaDataReceivePoint = eaDataReceivePointsByUuid[uuid];
					// Existing points report name changes and connector creation; freshly created
					// points below pass false and DontReport for these steps.
					UpdateDataReceivePointProperties(xReceiverPort, eaDataReceivePoint, true);
					ConnectDataReceivePointToPort(eaDataReceivePoint, ports, ReportMode.Report);
				}
				else
				{
					eaDataReceivePoint = EaElementTools.CreateNewEaElement(XElementTools.GetAttributeValue(xReceiverPort, "Name"), "Alea::Data Receive Point", eaRunnable.Elements, report);

					// An XML port without a UUID takes the generated EA UUID, which changes the
					// XML. Otherwise the XML UUID is stamped on the new EA element, so the next
					// import matches it.
					if (string.IsNullOrEmpty(uuid))
					{
						uuid = EaElementTools.GetUuid(eaDataReceivePoint);
						XElementTools.SetUuid(xReceiverPort, uuid);
						xmlHasChanged = true;
					}
					else
					{
						EaElementTools.SetUuid(eaDataReceivePoint, uuid);
					}

					UpdateDataReceivePointProperties(xReceiverPort, eaDataReceivePoint, false);
					ConnectDataReceivePointToPort(eaDataReceivePoint, ports, ReportMode.DontReport);
				}
			}
		}

		private static void UpdateDataReceivePointProperties(XElement xReceiverPort, Element eaDataReceivePoint, bool report)
		{
			var name = XElementTools.GetAttributeValue(xReceiverPort, "Name");
			if (eaDataReceivePoint.Name != name)
			{
				if (report)
					EaConsole.Output(string.Format("Information: Updated the name from \"{0}\" to \"{1}\". ", eaDataReceivePoint.Name, name), eaDataReceivePoint);

				eaDataReceivePoint.Name = name;
			}

			// Update runs even when the name is unchanged.
			eaDataReceivePoint.Update();
		}

		private static void ConnectDataReceivePointToPort(Element eaDataReceivePoint, Dictionary<string, Element> ports, ReportMode report)
		{
			// Example: a point named "Speed" is linked to the port keyed "ppareSpeed"; if that key
			// is absent, no connector is made.
			var eaPortName = "ppare" + eaDataReceivePoint.Name;
			if (ports.ContainsKey(eaPortName))
			{
				Element eaRequiredPort = ports[eaPortName];
				EaElementTools.ConnectEaElements(eaDataReceivePoint, eaRequiredPort, "Usage", string.Empty, report);
			}
		}

	}
}
