/*
 * The assistant's last step: it allows only finishing, and on finish it makes the connection held
 * in its Tag the client's default connection.
 */
namespace TellaLin.Flow.OpenDatabase
{
    using System.Windows.Forms;
    using TellaLin.ClientFacade;
    using TellaLin.Dao;

    /// <summary>
    /// The last step: finishing makes the step's connection the default connection.
    /// </summary>
    public class FinishControl : PrilaVia.Windows.AssistentControl
    {
        private Label lblFinish;

        public FinishControl()
            : base("TpFlow")
        {
            this.lblFinish = new Label();
            this.lblFinish.Dock = DockStyle.Fill;
            this.lblFinish.Padding = new Padding(8);
            this.lblFinish.Text = "The database is ready. Click \"Finish\" to use it as the default database.";
            this.Controls.Add(this.lblFinish);
            this.StepName = "Finish";
            // Next is off and Finish is on, so the flow can only end here.
            this.IsNextStepEnabled = false;
            this.CanFinishAssistent = true;
            this.DoFinish += new PrilaVia.Utils.Action(this.OnFinish);
        }

        private void OnFinish()
        {
            // Tag must hold an ITellaLinConnection by now; any other type makes this cast throw.
            ClientFactory.TpClientGuiProvider.SetDefaultConnection((ITellaLinConnection)this.Tag);
        }
    }
}
