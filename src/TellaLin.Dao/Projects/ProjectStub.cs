/*
 * Serializable, audited project entity holding billing values, two colors, an optional date range
 * and a list of tasks. Colors are stored as long ARGB numbers and exposed again as
 * System.Drawing.Color through members left out of XML and SOAP serialization. Tasks live in one
 * List<ITask>: the IProject interface gets that list itself, while the public TaskList converts it
 * to and from a TaskStub array.
 */
namespace TellaLin.Dao.Projects
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Xml.Serialization;

	using PrilaVia.Data.Util;
	using PrilaVia.Utils;

	using TellaLin.Dao.Core;

	[Serializable]
	public class ProjectStub : AuditEntityStub, IProject
	{
		public const string DEFAULT_PROJECT = "NN";
		
		Guid projectId;
		string currency;
		double pricePerHour;
		double vat;
		long textColor;
		long backgroundColor;
		List<ITask> tasks = new List<ITask>();
		string projectName;
		string projectDescription;
		bool isProjectDeleted;
		DateTime startDate;
		DateTime endDate;

		public Guid ProjectId
		{
			get { return projectId; }
			set { projectId = value; }
		}

		public string Currency
		{
			get { return currency; }
			set { currency = value; }
		}

		public double PricePerHour
		{
			get { return pricePerHour; }
			set { pricePerHour = value; }
		}

		public double Vat
		{
			get { return vat; }
			set { vat = value; }
		}

		public long TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		public long BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		public string ProjectName
		{
			get { return projectName; }
			set { projectName = value; }
		}

		/// <summary>
		/// The description of the project.
		/// </summary>
		public string ProjectDescription
		{
			get { return projectDescription; }
			set { projectDescription = value; }
		}

		public bool IsProjectDeleted
		{
			get { return isProjectDeleted; }
			set { isProjectDeleted = value; }
		}

		public bool IsProjectTimeLimited
		{
			// True only when StartDate and EndDate both differ from DateTime.MinValue, which is
			// the value of an unset DateTime field. If either date is unset, the project is not
			// limited.
			get { return !(StartDate.Equals(DateTime.MinValue) || EndDate.Equals(DateTime.MinValue));  }
		}

		public DateTime StartDate
		{
			get { return startDate; }
			set { startDate = value; }
		}

		public DateTime EndDate
		{
			get { return endDate; }
			set { endDate = value; }
		}

		List<ITask> IProject.TaskList
		{
			get { return tasks; }
			set { tasks = value; }
		}

		/// <summary>
		/// The getter builds a new TaskStub array from the list through
		/// ObjectHelper.CloneCollection, so replacing an element of the returned array leaves the
		/// stored list as it was. The setter swaps in a new list built from the given array.
		/// </summary>
		public TaskStub[] TaskList
		{
			get { return ObjectHelper.CloneCollection<TaskStub, ITask>(tasks).ToArray(); }
			set { tasks = new List<ITask>(new ListAdapter<ITask>(value)); }
		}

		[XmlIgnore]
		[System.Xml.Serialization.SoapIgnore]
		public Color TextColorObject
		{
			// ToArgb returns an int that is negative for opaque colors; opaque red is -65536. The
			// long keeps that value, and the cast back to int restores it.
			get { return Color.FromArgb((int)TextColor); }
			set { TextColor = value.ToArgb(); }
		}

		[XmlIgnore]
		[System.Xml.Serialization.SoapIgnore]
		public Color BackgroundColorObject
		{
			get { return Color.FromArgb((int)BackgroundColor); }
			set { BackgroundColor = value.ToArgb(); }
		}
	}
}
