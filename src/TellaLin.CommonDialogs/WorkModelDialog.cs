/*
 * Edits a user's work models on working copies. The constructor fills models with a Clone of each
 * of the user's models, and the list box shows them ordered by ValidSince. Selecting a model shows
 * its weekly totals and seven workday rows. Before another model is shown or added, and before OK,
 * TakeShown writes the controls back into the model currently shown, so edits survive switching
 * between models. OK then assigns the whole list to the user and makes the earliest model the
 * default; Cancel leaves the user's WorkModels unassigned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using PrilaVia.Utils;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao;
using TellaLin.Dao.Users;

namespace TellaLin.CommonDialogs
{
    /// <summary>
    /// Edits the work models of a user: each is valid from its date on and defines the workdays of a week.
    /// OK writes the models into the user.
    /// </summary>
    public class WorkModelDialog : Form
    {
        /// <summary>
        /// The grid rows follow this order, Monday first. TakeShown reads row i back as Week[i], so
        /// the grid must keep exactly these seven rows in this order.
        /// </summary>
        private static readonly DayOfWeek[] Week = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };

        private readonly IUser user;
        private readonly List<IWorkModel> models = new List<IWorkModel>();
        private readonly ListBox lstModels = new ListBox();
        private readonly DateTimePicker dtpValidSince = new DateTimePicker();
        private readonly NumericUpDown numWorkdaysPerWeek = FieldLayout.Number(7, 0);
        private readonly NumericUpDown numHoursPerWeek = FieldLayout.Number(168, 2);
        private readonly DataGridView grdWorkdays = new DataGridView();
        /// <summary>
        /// The model whose values the controls show. It is null while none is selected, and then
        /// the grid has no rows.
        /// </summary>
        private IWorkModel shown;

        public WorkModelDialog(ITellaLinConnection connection, IUser userParameter)
        {
            this.user = userParameter;
            foreach (IWorkModel model in user.WorkModels)
            {
                this.models.Add(model.Clone<WorkModelStub, IWorkModel>());
            }
            InitializeComponent();
            // The handler is hooked before ListModels, so that call's selection already shows the
            // first model.
            this.lstModels.SelectedIndexChanged += delegate { ShowModel(this.lstModels.SelectedItem as IWorkModel); };
            ListModels(this.models.Count > 0 ? this.models[0] : null);
        }

        /// <summary>
        /// Adds a work model valid from the chosen date, with the workdays of the model shown.
        /// </summary>
        public void AddWorkModel()
        {
            // Stores pending edits first, so the clone carries what is on screen.
            TakeShown();
            IWorkModel model = this.shown != null ? this.shown.Clone<WorkModelStub, IWorkModel>() : new WorkModelStub();
            // A fresh Id keeps the copy apart from the model it was cloned from, and only the date
            // part of the picker counts as ValidSince.
            model.Id = Guid.NewGuid();
            model.ValidSince = this.dtpValidSince.Value.Date;
            this.models.Add(model);
            ListModels(model);
        }

        private void ListModels(IWorkModel select)
        {
            // Sorting by ValidSince puts the earliest model at index 0, which OnOk makes the
            // user's default.
            this.models.Sort((a, b) => a.ValidSince.CompareTo(b.ValidSince));
            this.lstModels.Items.Clear();
            foreach (IWorkModel model in this.models)
            {
                this.lstModels.Items.Add(model);
            }
            // Setting the selection raises SelectedIndexChanged, whose handler shows the model.
            this.lstModels.SelectedItem = select;
        }

        private void ShowModel(IWorkModel model)
        {
            // Saves the previous model's edits before its controls are overwritten.
            TakeShown();
            this.shown = model;
            this.grdWorkdays.Rows.Clear();
            if (model == null)
            {
                return;
            }
            this.numWorkdaysPerWeek.Value = model.WorkdaysPerWeek;
            this.numHoursPerWeek.Value = (decimal)model.HoursPerWeek;
            foreach (DayOfWeek day in Week)
            {
                // A day for which the model has no workday is shown as a new WorkdayStub.
                IWorkday workday = WorkModelDays.Get(model, day) ?? new WorkdayStub();
                this.grdWorkdays.Rows.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day), workday.HasToWork, Time(workday.BeginOfWork),
                                          Time(workday.EndOfWork), Time(workday.BeginOfBreak), Time(workday.EndOfBreak), workday.EstimatedWorkTime);
            }
        }

        /// <summary>
        /// Writes the values shown back into their work model.
        /// </summary>
        private void TakeShown()
        {
            if (this.shown == null)
            {
                return;
            }
            // Commits a cell that is still being edited, so its text reaches the cell's Value.
            this.grdWorkdays.EndEdit();
            this.shown.WorkdaysPerWeek = (int)this.numWorkdaysPerWeek.Value;
            this.shown.HoursPerWeek = (double)this.numHoursPerWeek.Value;
            for (int i = 0; i < Week.Length; i++)
            {
                DataGridViewCellCollection cells = this.grdWorkdays.Rows[i].Cells;
                // Each day gets a new workday object, built from the row alone.
                IWorkday workday = new WorkdayStub();
                workday.HasToWork = Convert.ToBoolean(cells[1].Value);
                workday.BeginOfWork = Time(cells[2].Value);
                workday.EndOfWork = Time(cells[3].Value);
                workday.BeginOfBreak = Time(cells[4].Value);
                workday.EndOfBreak = Time(cells[5].Value);
                // An empty begin and end both read as 00:00, so the frame counts as undefined;
                // 08:00 to 17:00 makes it defined.
                workday.IsTimeFrameDefined = workday.EndOfWork > workday.BeginOfWork;
                workday.IsBreakDefined = workday.EndOfBreak > workday.BeginOfBreak;
                double hours;
                // Empty or unreadable hours leave hours at 0.
                double.TryParse(Convert.ToString(cells[6].Value, CultureInfo.CurrentCulture), NumberStyles.Float, CultureInfo.CurrentCulture, out hours);
                workday.EstimatedWorkTime = hours;
                WorkModelDays.Set(this.shown, Week[i], workday);
            }
        }

        private void OnOk()
        {
            TakeShown();
            this.user.WorkModels = this.models;
            if (this.models.Count > 0)
            {
                this.user.DefaultWorkModel = this.models[0];
            }
            DialogResult = DialogResult.OK;
        }

        private static string Time(DateTime time)
        {
            return time.ToString("HH:mm");
        }

        /// <summary>
        /// The time of a cell; an empty cell means none (00:00).
        /// </summary>
        private static DateTime Time(object text)
        {
            TimeSpan time;
            // A failed parse leaves time at zero, so "" or "abc" gives 00:00, while "8:30" gives
            // 08:30 on the date of DateTime.MinValue.
            TimeSpan.TryParse(Convert.ToString(text), out time);
            return DateTime.MinValue.Add(time);
        }

        /// <summary>
        /// Keeps a cell in edit while it holds a time or hours that cannot be read.
        /// </summary>
        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string text = Convert.ToString(e.FormattedValue).Trim();
            TimeSpan time;
            double hours;
            // Columns 0 (the read-only day) and 1 (the check box) are not checked, and an empty
            // cell passes. Column 6 must be a number in the current culture, and columns 2 to 5 a
            // TimeSpan such as "8:30".
            e.Cancel = e.ColumnIndex > 1 && text.Length > 0 && !(e.ColumnIndex == 6 ? double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out hours) : TimeSpan.TryParse(text, out time));
        }

        private void InitializeComponent()
        {
            Button cmdAdd = new Button();
            Button cmdOk = new Button();
            Button cmdCancel = new Button();
            cmdAdd.Text = "Add";
            cmdAdd.Click += delegate { AddWorkModel(); };
            cmdOk.Text = "OK";
            cmdOk.Click += delegate { OnOk(); };
            cmdCancel.Text = "Cancel";
            cmdCancel.DialogResult = DialogResult.Cancel;
            this.lstModels.DisplayMember = "DisplayName";
            this.lstModels.Height = 80;
            this.dtpValidSince.Format = DateTimePickerFormat.Short;
            this.dtpValidSince.Width = 110;
            this.grdWorkdays.AllowUserToAddRows = this.grdWorkdays.AllowUserToDeleteRows = false;
            this.grdWorkdays.RowHeadersVisible = false;
            this.grdWorkdays.CellValidating += OnCellValidating;
            this.grdWorkdays.Height = 200;
            this.grdWorkdays.Width = 600;
            this.grdWorkdays.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Day", ReadOnly = true });
            this.grdWorkdays.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Has to work" });
            foreach (string header in new string[] { "Begin of work", "End of work", "Begin of break", "End of break", "Estimated hours" })
            {
                this.grdWorkdays.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = header, Width = 80 });
            }
            FlowLayoutPanel add = new FlowLayoutPanel { AutoSize = true };
            add.Controls.AddRange(new Control[] { this.dtpValidSince, cmdAdd });
            FlowLayoutPanel buttons = FieldLayout.Dialog(this, "Working time model", cmdOk, cmdCancel);
            FieldLayout.Build(this, "Work models", this.lstModels, "New model valid since", add, "Workdays per week", this.numWorkdaysPerWeek,
                              "Hours per week", this.numHoursPerWeek, null, this.grdWorkdays, null, buttons);
        }
    }
}
