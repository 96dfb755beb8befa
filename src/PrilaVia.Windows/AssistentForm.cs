/*
 * Shows one AssistentControl step at a time in a window with Next, Finish and Cancel buttons.
 * Entering a step passes it the shared tag, docks it, subscribes to its StateChanged so the
 * buttons follow its flags, then raises its init and show events. Finish and Cancel raise the
 * step's own event before closing with OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaVia.Windows
{
  /// <summary>
  /// The window of an assistant: shows the current step with its name, and goes on with "Next",
  /// ends with "Finish" (OK) or "Cancel".
  /// </summary>
  public class AssistentForm : Form
  {
    public AssistentForm(string title, AssistentControl firstStep, object tag) {
      InitializeComponent();
      this.Text = title;
      this.tag = tag;
      EnterStep(firstStep);
    }

    /// <summary>
    /// The step shown.
    /// </summary>
    public AssistentControl CurrentStep {
      get { return currentStep; }
    }

    /// <summary>
    /// Asks the current step for the next one and enters it; a step that returns itself stays.
    /// </summary>
    public void Next() {
      // NextStep returns the step itself when no handler answers, so comparing by reference
      // decides whether to move on.
      AssistentControl next = currentStep.NextStep();
      if (next != currentStep) {
        EnterStep(next);
      }
      UpdateButtons(this, EventArgs.Empty);
    }

    public void Finish() {
      currentStep.Finish();
      // The step's finish handler runs while it is still shown; setting DialogResult before Close
      // makes ShowDialog return OK.
      DialogResult = DialogResult.OK;
      Close();
    }

    public void Cancel() {
      currentStep.Cancel();
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void EnterStep(AssistentControl step) {
      if (currentStep != null) {
        // Unhooking the leaving step keeps its later state changes from driving this form's
        // buttons.
        currentStep.StateChanged -= UpdateButtons;
        pnlStep.Controls.Remove(currentStep);
      }
      currentStep = step;
      step.Tag = tag;
      step.Dock = DockStyle.Fill;
      step.StateChanged += UpdateButtons;
      pnlStep.Controls.Add(step);
      lblStepName.Text = step.StepName;
      step.InitControl();
      step.ShowControl();
      UpdateButtons(this, EventArgs.Empty);
    }

    private void UpdateButtons(object sender, EventArgs e) {
      cmdNext.Enabled = currentStep.IsNextStepEnabled;
      cmdFinish.Enabled = currentStep.CanFinishAssistent;
    }

    private void InitializeComponent() {
      this.lblStepName = new Label();
      this.pnlStep = new Panel();
      this.pnlButtons = new FlowLayoutPanel();
      this.cmdCancel = new Button();
      this.cmdFinish = new Button();
      this.cmdNext = new Button();
      this.lblStepName.Dock = DockStyle.Top;
      this.lblStepName.Font = new Font("Arial", 12F, FontStyle.Bold);
      this.lblStepName.Height = 32;
      this.lblStepName.Padding = new Padding(8, 6, 0, 0);
      this.pnlStep.Dock = DockStyle.Fill;
      this.pnlButtons.Dock = DockStyle.Bottom;
      this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
      this.pnlButtons.Height = 36;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.Click += delegate { Cancel(); };
      this.cmdFinish.Text = "Finish";
      this.cmdFinish.Click += delegate { Finish(); };
      this.cmdNext.Text = "Next >";
      this.cmdNext.Click += delegate { Next(); };
      this.pnlButtons.Controls.AddRange(new Control[] { this.cmdCancel, this.cmdFinish, this.cmdNext });
      this.ClientSize = new Size(520, 520);
      this.Controls.Add(this.pnlStep);
      this.Controls.Add(this.lblStepName);
      this.Controls.Add(this.pnlButtons);
      this.StartPosition = FormStartPosition.CenterScreen;
    }

    private readonly object tag;
    private AssistentControl currentStep;
    private Label lblStepName;
    private Panel pnlStep;
    private FlowLayoutPanel pnlButtons;
    private Button cmdCancel;
    private Button cmdFinish;
    private Button cmdNext;
  }
}
