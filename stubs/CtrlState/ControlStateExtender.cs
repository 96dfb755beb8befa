// Stand-in for CtrlState.ControlStateExtender, an outside WinForms component that no package registry here serves.
// It enables the controls registered with a key by the rules of its section in ControlState.xml beside the program:
// <Section Name="..."><Control Key="..." Enabled="Predicate" /></Section>, where Predicate names a public
// method "bool Predicate(object caller)" of the form passed to Initialize. Controls without a rule stay as they are.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace CtrlState
{
  [ProvideProperty("ControlKey", typeof(Control))]
  public class ControlStateExtender : Component, IExtenderProvider
  {
    private readonly Dictionary<Control, string> keys = new Dictionary<Control, string>();
    private readonly Dictionary<string, string> rules = new Dictionary<string, string>();
    private object owner;

    /// <summary>
    /// The section of ControlState.xml that holds the rules.
    /// </summary>
    public string Section { get; set; }

    public bool CanExtend(object extendee) {
      return extendee is Control;
    }

    public string GetControlKey(Control control) {
      string key;
      return keys.TryGetValue(control, out key) ? key : null;
    }

    public void SetControlKey(Control control, string key) {
      keys[control] = key;
    }

    /// <summary>
    /// Reads the rules of the section; their predicates are methods of <paramref name="form"/>.
    /// </summary>
    public void Initialize(object form) {
      owner = form;
      rules.Clear();
      XmlDocument document = new XmlDocument();
      document.Load(Path.Combine(Path.GetDirectoryName(form.GetType().Assembly.Location), "ControlState.xml"));
      foreach (XmlElement rule in document.SelectNodes("/ControlState/Section[@Name='" + Section + "']/Control")) {
        rules[rule.GetAttribute("Key")] = rule.GetAttribute("Enabled");
      }
    }

    /// <summary>
    /// Enables each registered control whose rule's predicate holds, and disables it otherwise.
    /// </summary>
    public void Refresh() {
      foreach (KeyValuePair<Control, string> entry in keys) {
        string predicate;
        if (owner != null && rules.TryGetValue(entry.Value, out predicate)) {
          MethodInfo method = owner.GetType().GetMethod(predicate, new Type[] { typeof(object) });
          entry.Key.Enabled = (bool)method.Invoke(owner, new object[] { entry.Key });
        }
      }
    }
  }
}
