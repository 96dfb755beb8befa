/*
 * Provides WinForms controls for editing a user: work contract, holiday country and district,
 * work-time defaults, and name, rights, password and starting balances, all laid out by the
 * FieldLayout helper. The editing controls follow one order. Initialize copies the IUser's values
 * into the fields and keeps the user, and TakeData writes the fields back into that same user, so
 * TakeData needs Initialize first. HolidaySelectionControl instead exposes the chosen country and
 * district ids, which it keeps in step with its lists.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.Locale;

namespace TellaLin.CommonDialogs.Common.Controls
{
    /// <summary>
    /// Lays out labelled fields in two columns.
    /// </summary>
    internal static class FieldLayout
    {
        /// <summary>
        /// Takes label and field pairs in sequence: element 2k is the label text or null, element
        /// 2k+1 the field, and pair k lands in row k, so six arguments give three rows. The array
        /// must hold whole pairs.
        /// </summary>
        public static TableLayoutPanel Build(Control owner, params object[] labelsAndFields)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.AutoSize = true;
            table.ColumnCount = 2;
            // Growing and shrinking with its rows means owners need no fixed size.
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            for (int i = 0; i < labelsAndFields.Length; i += 2)
            {
                Control field = (Control)labelsAndFields[i + 1];
                if (labelsAndFields[i] != null)
                {
                    Label label = new Label();
                    label.Text = (string)labelsAndFields[i];
                    label.AutoSize = true;
                    label.Anchor = AnchorStyles.Left;
                    table.Controls.Add(label, 0, i / 2);
                }
                table.Controls.Add(field, 1, i / 2);
                // One auto-size row style per pair keeps each row as tall as its content.
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            owner.Controls.Add(table);
            return table;
        }

        /// <summary>
        /// Makes the form a fixed dialog that OK and Cancel close; the panel holding both buttons is returned.
        /// </summary>
        public static FlowLayoutPanel Dialog(Form form, string text, Button ok, Button cancel)
        {
            // These let Enter and Esc act as OK and Cancel.
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = text;
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            // The panel is only returned, not added to the form; the caller has to place it.
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            return buttons;
        }

        /// <summary>
        /// The range is symmetric around zero: Number(366, 0) accepts whole numbers from -366 to
        /// 366.
        /// </summary>
        public static NumericUpDown Number(decimal maximum, int decimals)
        {
            NumericUpDown number = new NumericUpDown();
            number.Maximum = maximum;
            number.Minimum = -maximum;
            number.DecimalPlaces = decimals;
            return number;
        }

        public static DateTimePicker Time()
        {
            DateTimePicker time = new DateTimePicker();
            time.Format = DateTimePickerFormat.Custom;
            // The 24-hour format with up-down arrows makes the picker edit only the time of day.
            time.CustomFormat = "HH:mm";
            time.ShowUpDown = true;
            time.Width = 70;
            return time;
        }
    }

    /// <summary>
    /// Employed or self-employed, and the annual vacation.
    /// </summary>
    public class UserWorkContractControl : LocalizedControl
    {
        private readonly RadioButton radEmployed = new RadioButton();
        private readonly RadioButton radSelfEmployed = new RadioButton();
        private readonly NumericUpDown numAnnualVacation = FieldLayout.Number(366, 0);
        private IUser user;

        public event PrilaVia.Utils.Action OnEmployedClicked;
        public event PrilaVia.Utils.Action OnSelfEmployedClicked;

        public UserWorkContractControl()
            : base("TpCommonDialogs")
        {
            this.radEmployed.Text = "Employed";
            this.radSelfEmployed.Text = "Self-employed";
            // Click is raised by the user's mouse or keyboard, not by setting Checked in
            // Initialize, so these events report only the user's choices.
            this.radEmployed.Click += delegate { if (OnEmployedClicked != null) OnEmployedClicked(); };
            this.radSelfEmployed.Click += delegate { if (OnSelfEmployedClicked != null) OnSelfEmployedClicked(); };
            FieldLayout.Build(this, null, this.radEmployed, null, this.radSelfEmployed, "Annual vacation (days)", this.numAnnualVacation);
        }

        public void Initialize(IUser userParameter)
        {
            this.user = userParameter;
            // Both buttons are set from the one flag, so exactly one of them ends up checked.
            this.radSelfEmployed.Checked = user.SelfEmployed;
            this.radEmployed.Checked = !user.SelfEmployed;
            // Setting Value outside -366..366 throws, so the user's vacation must lie in that
            // range.
            this.numAnnualVacation.Value = user.DefaultAnnualVacation;
        }

        public void TakeData()
        {
            this.user.SelfEmployed = this.radSelfEmployed.Checked;
            // Both flags are written back from the two buttons, which exclude each other as radio
            // buttons in the same container.
            this.user.Employed = this.radEmployed.Checked;
            // The field allows no decimals, so the cast drops nothing.
            this.user.DefaultAnnualVacation = (int)this.numAnnualVacation.Value;
        }
    }

    /// <summary>
    /// The country and the district whose official holidays apply to a user.
    /// </summary>
    public class HolidaySelectionControl : LocalizedControl
    {
        private readonly ComboBox cboCountry = new ComboBox();
        private readonly ComboBox cboDistrict = new ComboBox();
        /// <summary>
        /// The ids mirror the selections and are updated by the selection handlers and by the
        /// setters below.
        /// </summary>
        private Guid selectedCountryId;
        private Guid selectedDistrictId;

        public HolidaySelectionControl()
            : base("TpCommonDialogs")
        {
            this.cboCountry.DropDownStyle = this.cboDistrict.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCountry.DisplayMember = this.cboDistrict.DisplayMember = "Name";
            this.cboCountry.SelectedIndexChanged += delegate { OnCountryChanged(); };
            this.cboDistrict.SelectedIndexChanged += delegate {
                IDistrict district = this.cboDistrict.SelectedItem as IDistrict;
                // No selected district, as after the list is cleared, is kept as Guid.Empty.
                this.selectedDistrictId = district == null ? Guid.Empty : district.Id;
            };
            FieldLayout.Build(this, "Country", this.cboCountry, "District", this.cboDistrict);
        }

        public Guid SelectedCountryId
        {
            get { return this.selectedCountryId; }
            // The id is stored even if no item matches; in that case the list keeps its selection.
            set { this.selectedCountryId = value; Select(this.cboCountry, value); }
        }

        public Guid SelectedDistrictId
        {
            get { return this.selectedDistrictId; }
            set { this.selectedDistrictId = value; Select(this.cboDistrict, value); }
        }

        /// <summary>
        /// Lists the countries of the database and selects the user's country and district (else the first ones).
        /// </summary>
        public void Initialize(ITellaLinConnection connection, IUser user)
        {
            Guid districtId = user.DefaultDistrictId;
            this.cboCountry.Items.Clear();
            foreach (ICountry country in Factory.HolidayService.GetCountryCollection(connection))
            {
                this.cboCountry.Items.Add(country);
            }
            // Selecting a country raises OnCountryChanged, which fills the district list, so the
            // district can only be selected after this.
            this.SelectedCountryId = user.DefaultCountryId;
            // When the user's country isn't listed, the first country is taken, which again fills
            // its districts.
            if (this.cboCountry.SelectedIndex < 0 && this.cboCountry.Items.Count > 0)
            {
                this.cboCountry.SelectedIndex = 0;
            }
            this.SelectedDistrictId = districtId;
            // This is the same fallback for districts: an unknown district id selects the first
            // district of the chosen country.
            if (this.cboDistrict.SelectedIndex < 0 && this.cboDistrict.Items.Count > 0)
            {
                this.cboDistrict.SelectedIndex = 0;
            }
        }

        private void OnCountryChanged()
        {
            ICountry country = this.cboCountry.SelectedItem as ICountry;
            this.selectedCountryId = country == null ? Guid.Empty : country.Id;
            // The list and the id are reset on every country change, so no district of the
            // previous country stays selected.
            this.cboDistrict.Items.Clear();
            this.selectedDistrictId = Guid.Empty;
            if (country != null)
            {
                foreach (IDistrict district in country.Districts)
                {
                    this.cboDistrict.Items.Add(district);
                }
            }
        }

        private static void Select(ComboBox list, Guid id)
        {
            // Every matching item sets the index, so with duplicate ids the last one wins; no
            // match leaves the selection as it was.
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (((IDistrict)list.Items[i]).Id == id)
                {
                    list.SelectedIndex = i;
                }
            }
        }
    }

    /// <summary>
    /// The usual begin of work, the handling of overtime and the journey time of a user.
    /// </summary>
    public class WorktimeSettingsControl : LocalizedControl
    {
        private readonly DateTimePicker dtpBeginOfWork = FieldLayout.Time();
        private readonly CheckBox chkOvertimeCut = new CheckBox();
        private readonly ComboBox cboOvertimeCutMode = new ComboBox();
        private readonly CheckBox chkOvertimePaid = new CheckBox();
        /// <summary>
        /// Overtime is limited to ±10000 h with two decimals and journey time to ±24 h.
        /// </summary>
        private readonly NumericUpDown numMaximumOvertime = FieldLayout.Number(10000, 2);
        private readonly NumericUpDown numChargingJourneyTime = FieldLayout.Number(24, 2);
        private readonly Label lblInformation = new Label();
        private IUser user;

        public WorktimeSettingsControl()
            : base("TpCommonDialogs")
        {
            this.cboOvertimeCutMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOvertimeCutMode.Items.AddRange(new object[] { OvertimeCutMode.Monthly, OvertimeCutMode.Cumulative });
            // The mode and the maximum can only be edited while overtime is cut.
            this.chkOvertimeCut.CheckedChanged += delegate { this.cboOvertimeCutMode.Enabled = this.numMaximumOvertime.Enabled = this.chkOvertimeCut.Checked; };
            this.lblInformation.AutoSize = true;
            this.lblInformation.Text = "These settings are the defaults of the user's months.";
            FieldLayout.Build(this, "Begin of work", this.dtpBeginOfWork, "Cut overtime", this.chkOvertimeCut, "Cut mode", this.cboOvertimeCutMode,
                              "Maximum overtime (h)", this.numMaximumOvertime, "Overtime is paid", this.chkOvertimePaid,
                              "Charging journey time (h)", this.numChargingJourneyTime, null, this.lblInformation);
        }

        public bool ShowInformation
        {
            get { return this.lblInformation.Visible; }
            set { this.lblInformation.Visible = value; }
        }

        public void Initialize(IUser userParameter)
        {
            this.user = userParameter;
            // A user whose begin of work is DateTime.MinValue leaves the picker at its current
            // time.
            if (user.DefaultBeginOfWork > DateTime.MinValue)
            {
                // Only the time of day is taken and the picker keeps its own date, so a begin at
                // 08:30 shows 08:30 on the picker's date.
                this.dtpBeginOfWork.Value = this.dtpBeginOfWork.Value.Date.Add(user.DefaultBeginOfWork.TimeOfDay);
            }
            this.chkOvertimeCut.Checked = user.DefaultIsOvertimeCut;
            // These are set directly as well, because CheckedChanged doesn't fire when Checked
            // already holds that value.
            this.cboOvertimeCutMode.Enabled = this.numMaximumOvertime.Enabled = user.DefaultIsOvertimeCut;
            this.cboOvertimeCutMode.SelectedItem = user.DefaultOvertimeCutMode;
            this.chkOvertimePaid.Checked = user.DefaultIsOvertimePaid;
            // A value outside the field's range makes setting Value throw.
            this.numMaximumOvertime.Value = (decimal)user.DefaultMaximumOvertime;
            this.numChargingJourneyTime.Value = (decimal)user.DefaultChargingJourneyTime;
        }

        public void TakeData()
        {
            // The time is stored as DateTime.MinValue plus the time of day, the same form
            // TimeHelper.ToDateTime gives: 08:30 becomes DateTime.MinValue plus 8.5 hours.
            this.user.DefaultBeginOfWork = DateTime.MinValue.Add(this.dtpBeginOfWork.Value.TimeOfDay);
            this.user.DefaultIsOvertimeCut = this.chkOvertimeCut.Checked;
            // The list holds only Monthly and Cumulative, and the cast needs one of them selected.
            this.user.DefaultOvertimeCutMode = (OvertimeCutMode)this.cboOvertimeCutMode.SelectedItem;
            this.user.DefaultIsOvertimePaid = this.chkOvertimePaid.Checked;
            this.user.DefaultMaximumOvertime = (double)this.numMaximumOvertime.Value;
            this.user.DefaultChargingJourneyTime = (double)this.numChargingJourneyTime.Value;
        }
    }

    /// <summary>
    /// Full name, rights, password and the balances a user starts with.
    /// </summary>
    public class UserDefaultsControl : LocalizedControl
    {
        private readonly TextBox txtFullName = new TextBox();
        private readonly ComboBox cboRights = new ComboBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly NumericUpDown numPreviousOvertime = FieldLayout.Number(10000, 2);
        private readonly NumericUpDown numPreviousSickdays = FieldLayout.Number(366, 1);
        private readonly NumericUpDown numRemainingLeave = FieldLayout.Number(366, 1);
        private readonly Label lblInformation = new Label();
        private IUser user;

        public UserDefaultsControl()
            : base("TpCommonDialogs")
        {
            this.cboRights.DropDownStyle = ComboBoxStyle.DropDownList;
            // Every UserRights value becomes a choice, in ascending order of value.
            foreach (UserRights rights in Enum.GetValues(typeof(UserRights)))
            {
                this.cboRights.Items.Add(rights);
            }
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtFullName.Width = this.txtPassword.Width = 200;
            this.lblInformation.AutoSize = true;
            this.lblInformation.Text = "An empty password keeps the password the user has.";
            FieldLayout.Build(this, "Full name", this.txtFullName, "Rights", this.cboRights, "Password", this.txtPassword,
                              "Previous overtime (h)", this.numPreviousOvertime, "Previous sick days", this.numPreviousSickdays,
                              "Remaining leave (days)", this.numRemainingLeave, null, this.lblInformation);
        }

        public bool ShowInformation
        {
            get { return this.lblInformation.Visible; }
            set { this.lblInformation.Visible = value; }
        }

        /// <summary>
        /// Shows the user's values; the rights of the logged-on user are not for him to change.
        /// </summary>
        public void Initialize(IUser userParameter, bool isLoggedOnUser)
        {
            this.user = userParameter;
            this.txtFullName.Text = user.UserName;
            this.cboRights.SelectedItem = user.Rights;
            // The logged-on user can't change his own rights here; TakeData still writes back the
            // shown value, which stays as loaded.
            this.cboRights.Enabled = !isLoggedOnUser;
            // The box starts empty, so TakeData only sets a hash when a new password is typed.
            this.txtPassword.Text = "";
            this.numPreviousOvertime.Value = (decimal)user.PreviousOvertime;
            this.numPreviousSickdays.Value = (decimal)user.PreviousSickdays;
            this.numRemainingLeave.Value = (decimal)user.DefaultRemainingLeaveAsDays;
        }

        public void TakeData()
        {
            this.user.UserName = this.txtFullName.Text.Trim();
            this.user.Rights = (UserRights)this.cboRights.SelectedItem;
            // An empty box keeps the stored hash; the text isn't trimmed here, so blanks alone
            // count as a password.
            if (this.txtPassword.Text.Length > 0)
            {
                this.user.Md5PassHash = HashPassword(this.txtPassword.Text);
            }
            this.user.PreviousOvertime = (double)this.numPreviousOvertime.Value;
            this.user.PreviousSickdays = (double)this.numPreviousSickdays.Value;
            this.user.DefaultRemainingLeaveAsDays = (double)this.numRemainingLeave.Value;
        }

        /// <summary>
        /// The MD5 hash of a password as hex, as it is stored in <see cref="IUser.Md5PassHash"/>.
        /// </summary>
        public static string HashPassword(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The UTF-8 bytes are hashed and the 16-byte digest is written as 32 lower-case
                // hex digits: BitConverter's "0A-1B-..." becomes "0a1b...".
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLower();
            }
        }
    }
}
