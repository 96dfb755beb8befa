using System;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaVia.Utils;

namespace PrilaVia.Windows
{
  /// <summary>
  /// Returns the step that follows; the step itself to stay on it.
  /// </summary>
  public delegate AssistentControl NextStepDelegate();

  /// <summary>
  /// A step of an assistant, shown by <see cref="AssistentForm"/>. The host hands the step its
  /// <see cref="Control.Tag"/>, raises <see cref="DoInitControl"/> and <see cref="DoShowControl"/> when the
  /// step is entered, asks <see cref="DoNextStep"/> on "Next" and raises <see cref="DoFinish"/> or
  /// <see cref="DoCancel"/>. The step's state may be set from any thread.
  /// </summary>
  public class AssistentControl : UserControl
  {
    public AssistentControl(string localizationSource) {
      this.localizationSource = localizationSource;
    }

    public event NextStepDelegate DoNextStep;
    public event PrilaVia.Utils.Action DoInitControl;
    public event PrilaVia.Utils.Action DoShowControl;
    public event PrilaVia.Utils.Action DoFinish;
    public event PrilaVia.Utils.Action DoCancel;

    /// <summary>
    /// Raised on the UI thread when <see cref="IsNextStepEnabled"/> or <see cref="CanFinishAssistent"/> changes.
    /// </summary>
    public event EventHandler StateChanged;

    [Category("Assistent")]
    public string StepName {
      get { return stepName; }
      set { stepName = value; }
    }

    [Category("Assistent")]
    public string LocalizationSource {
      get { return localizationSource; }
      set { localizationSource = value; }
    }

    [Category("Assistent"), DefaultValue(true)]
    public bool IsNextStepEnabled {
      get { return isNextStepEnabled; }
      set {
        // StateChanged is raised on every set, even when the value stays the same.
        isNextStepEnabled = value;
        OnStateChanged();
      }
    }

    [Category("Assistent"), DefaultValue(false)]
    public bool CanFinishAssistent {
      get { return canFinishAssistent; }
      set {
        canFinishAssistent = value;
        OnStateChanged();
      }
    }

    [Browsable(false)]
    public ReadLocalization Reader {
      // Looked up again on every get, so a changed LocalizationSource takes effect at once.
      get { return Localization.Singleton.GetReader(localizationSource); }
    }

    /// <summary>
    /// The step that follows this one, or this step to stay.
    /// </summary>
    public AssistentControl NextStep() {
      // With no handler, or a handler that returns null, the step stays on itself, so callers
      // never get null.
      AssistentControl next = DoNextStep != null ? DoNextStep() : null;
      return next ?? this;
    }

    public void InitControl() {
      Raise(DoInitControl);
    }

    public void ShowControl() {
      Raise(DoShowControl);
    }

    public void Finish() {
      Raise(DoFinish);
    }

    public void Cancel() {
      Raise(DoCancel);
    }

    /// <summary>
    /// An event with no subscriber is a null delegate, so each of these events is optional for a
    /// step.
    /// </summary>
    private static void Raise(PrilaVia.Utils.Action action) {
      if (action != null) {
        action();
      }
    }

    private void OnStateChanged() {
      // Returns early when nothing listens, so no call is queued.
      if (StateChanged == null) {
        return;
      }
      // Handlers update buttons, so a change made on another thread is posted to the UI thread.
      // BeginInvoke does not wait, so the setter returns before the handlers run.
      if (InvokeRequired) {
        BeginInvoke(new MethodInvoker(OnStateChanged));
      } else {
        StateChanged(this, EventArgs.Empty);
      }
    }

    private string stepName;
    private string localizationSource;
    private bool isNextStepEnabled = true;
    private bool canFinishAssistent;
  }
}
