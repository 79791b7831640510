using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Saving the panel's layout as XML and building it again from XML: which contents stand in
	/// which panes, where each pane sits among the panes of its area, the sides' room and the
	/// floating windows' bounds.
	/// </summary>
	public partial class DockPanel
	{
		/// <summary>
		/// The layout of the panel, with each content named by its persist string.
		/// </summary>
		public string SaveAsXml()
		{
			List<IDockContent> contents = new List<IDockContent>(m_contents);
			List<DockPane> panes = new List<DockPane>();
			foreach (DockPane pane in m_panes)
			{
				if (!pane.IsDisposed && pane.Contents.Count > 0)
					panes.Add(pane);
			}

			XElement root = new XElement("DockPanel",
				new XAttribute("FormatVersion", "1"),
				new XAttribute("DockLeftPortion", ToText(DockLeftPortion)),
				new XAttribute("DockRightPortion", ToText(DockRightPortion)),
				new XAttribute("DockTopPortion", ToText(DockTopPortion)),
				new XAttribute("DockBottomPortion", ToText(DockBottomPortion)),
				new XAttribute("ActiveDocumentPane", panes.IndexOf(m_activeDocumentPane)),
				new XAttribute("ActivePane", panes.IndexOf(m_activePane)));

			XElement contentsElement = new XElement("Contents");
			for (int i = 0; i < contents.Count; i++)
			{
				DockContent content = contents[i].DockHandler;
				contentsElement.Add(new XElement("Content",
					new XAttribute("ID", i),
					new XAttribute("PersistString", content.PersistString ?? ""),
					new XAttribute("IsHidden", content.IsHidden)));
			}
			root.Add(contentsElement);

			XElement panesElement = new XElement("Panes");
			for (int i = 0; i < panes.Count; i++)
			{
				DockPane pane = panes[i];
				XElement paneElement = new XElement("Pane",
					new XAttribute("ID", i),
					new XAttribute("DockState", (int)pane.DockState),
					new XAttribute("ActiveContent", contents.IndexOf(pane.ActiveContent)));
				foreach (IDockContent content in pane.Contents)
					paneElement.Add(new XElement("Content", new XAttribute("RefID", contents.IndexOf(content))));
				panesElement.Add(paneElement);
			}
			root.Add(panesElement);

			XElement windowsElement = new XElement("DockWindows");
			foreach (DockWindow window in m_dockWindows.Values)
			{
				XElement windowElement = new XElement("DockWindow", new XAttribute("DockState", (int)window.DockState));
				AddNestedPanes(windowElement, window.NestedPanes, panes);
				windowsElement.Add(windowElement);
			}
			root.Add(windowsElement);

			XElement floatWindowsElement = new XElement("FloatWindows");
			foreach (FloatWindow floatWindow in m_floatWindows)
			{
				Rectangle bounds = floatWindow.WindowState == FormWindowState.Normal ? floatWindow.Bounds : floatWindow.RestoreBounds;
				XElement floatWindowElement = new XElement("FloatWindow",
					new XAttribute("Bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height)),
					new XAttribute("WindowState", floatWindow.WindowState));
				AddNestedPanes(floatWindowElement, floatWindow.NestedPanes, panes);
				floatWindowsElement.Add(floatWindowElement);
			}
			root.Add(floatWindowsElement);

			// A persist string may hold a control character (the movers' type and GUID are joined by
			// (char)3): it is written as a character reference, which LoadFromXml reads back.
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, CheckCharacters = false }))
				root.WriteTo(writer);
			return text.ToString();
		}

		private static void AddNestedPanes(XElement parent, NestedPaneCollection nestedPanes, List<DockPane> panes)
		{
			foreach (DockPane pane in nestedPanes)
			{
				NestedDockingStatus status = pane.NestedDockingStatus;
				parent.Add(new XElement("NestedPane",
					new XAttribute("RefID", panes.IndexOf(pane)),
					new XAttribute("PrevPane", panes.IndexOf(status.PreviousPane)),
					new XAttribute("Alignment", status.Alignment),
					new XAttribute("Proportion", ToText(status.Proportion))));
			}
		}

		private static string ToText(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		private static double ToDouble(XAttribute attribute, double defaultValue)
		{
			double value;
			return attribute != null && double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		private static int ToInt(XAttribute attribute)
		{
			int value;
			return attribute != null && int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : -1;
		}

		private static T ToEnum<T>(XAttribute attribute, T defaultValue) where T : struct
		{
			T value;
			return attribute != null && Enum.TryParse(attribute.Value, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Builds the saved layout in the panel. Each saved content is asked of
		/// deserializeContent by its persist string; one it gives no content for is left out,
		/// and so is a pane left with no content.
		/// </summary>
		public void LoadFromXml(string xml, DeserializeDockContent deserializeContent)
		{
			XElement root = XElement.Load(XmlReader.Create(new StringReader(xml), new XmlReaderSettings { CheckCharacters = false }));
			DockLeftPortion = ToDouble(root.Attribute("DockLeftPortion"), DockLeftPortion);
			DockRightPortion = ToDouble(root.Attribute("DockRightPortion"), DockRightPortion);
			DockTopPortion = ToDouble(root.Attribute("DockTopPortion"), DockTopPortion);
			DockBottomPortion = ToDouble(root.Attribute("DockBottomPortion"), DockBottomPortion);

			Dictionary<int, DockContent> contents = new Dictionary<int, DockContent>();
			foreach (XElement element in root.Element("Contents").Elements("Content"))
			{
				IDockContent content = deserializeContent(element.Attribute("PersistString").Value);
				if (content == null)
					continue;
				contents[ToInt(element.Attribute("ID"))] = content.DockHandler;
				content.DockHandler.DockPanel = this;
			}

			Dictionary<int, DockPane> panes = new Dictionary<int, DockPane>();
			SuspendLayout(true);
			try
			{
				foreach (XElement element in root.Element("Panes").Elements("Pane"))
				{
					DockState state = ToEnum(element.Attribute("DockState"), DockState.Document);
					DockPane pane = null;
					foreach (XElement contentElement in element.Elements("Content"))
					{
						DockContent content;
						if (!contents.TryGetValue(ToInt(contentElement.Attribute("RefID")), out content))
							continue;
						if (pane == null)
							pane = new DockPane(content, state, false);
						else
							content.Pane = pane;
					}
					if (pane == null)
						continue;
					DockContent active;
					if (contents.TryGetValue(ToInt(element.Attribute("ActiveContent")), out active) && active.Pane == pane)
						pane.ActiveContent = active;
					panes[ToInt(element.Attribute("ID"))] = pane;
					if (DockHelper.IsDockStateAutoHide(state))
						PlacePane(pane, state);
				}

				foreach (XElement windowElement in root.Element("DockWindows").Elements("DockWindow"))
				{
					DockWindow window = GetDockWindow(ToEnum(windowElement.Attribute("DockState"), DockState.Unknown));
					if (window == null)
						continue;
					foreach (DockPane pane in ReadNestedPanes(windowElement, window.NestedPanes, panes))
						window.Controls.Add(pane);
					window.PerformLayout();
				}

				foreach (XElement floatElement in root.Element("FloatWindows").Elements("FloatWindow"))
				{
					string[] parts = floatElement.Attribute("Bounds").Value.Split(',');
					Rectangle bounds = new Rectangle(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
						int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
					FloatWindow floatWindow = new FloatWindow(this, null, bounds);
					floatWindow.SavedWindowState = ToEnum(floatElement.Attribute("WindowState"), FormWindowState.Normal);
					foreach (DockPane pane in ReadNestedPanes(floatElement, floatWindow.NestedPanes, panes))
						floatWindow.AddPaneControl(pane);
					if (floatWindow.NestedPanes.Count == 0)
					{
						floatWindow.Dispose();
						continue;
					}
					floatWindow.Show(FindForm());
				}
			}
			finally
			{
				ResumeLayout(true, true);
			}

			DockPane activePane;
			if (panes.TryGetValue(ToInt(root.Attribute("ActiveDocumentPane")), out activePane) && activePane.ActiveContent != null)
				activePane.ActiveContent.DockHandler.Activate();
		}

		private static List<DockPane> ReadNestedPanes(XElement parent, NestedPaneCollection nestedPanes, Dictionary<int, DockPane> panes)
		{
			List<DockPane> added = new List<DockPane>();
			foreach (XElement element in parent.Elements("NestedPane"))
			{
				DockPane pane;
				if (!panes.TryGetValue(ToInt(element.Attribute("RefID")), out pane))
					continue;
				DockPane previousPane;
				panes.TryGetValue(ToInt(element.Attribute("PrevPane")), out previousPane);
				nestedPanes.Add(pane, previousPane, ToEnum(element.Attribute("Alignment"), DockAlignment.Left), ToDouble(element.Attribute("Proportion"), 0.5));
				pane.SetDockState(nestedPanes.DockState);
				added.Add(pane);
			}
			return added;
		}
	}
}
