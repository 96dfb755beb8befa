/*
 * Base input panel that checks the user's connection input against a real database. IsValid builds
 * a fresh connection and lets StoreInHash, which is empty here and overridden by subclasses, copy
 * the inputs into it. It then probes availability and version and applies the must-exist or
 * must-not-exist rule. Failures come back as false, with the exception text in ErrorMessage.
 */
namespace TellaLin.Flow.OpenDatabase
{
	using System;
	using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Interfaces.DatabaseProvider;
    using TellaLin.Dao;
    using TellaLin.Facade;
    using TellaLin.Locale;

    /// <summary>
	/// Summary description for DbmsConnection.
	/// </summary>
	public class DbmsConnection : LocalizedControl
	{
		private string errorMessage;
		/// <summary>
		/// One flag backs both DbmsMustExists and DbmsMustNotExists, so setting either one sets the
		/// other to its opposite. By default an existing database is required.
		/// </summary>
		private bool dbmsMustExists = true;
		private double latestVersion;
		private ITellaLinConnection dbConnection;
		private System.ComponentModel.IContainer components;

        public DbmsConnection() : base("TpFlow")
		{
			InitializeComponent();
		}

		#region Properties
		/// <summary>
		/// Each read has side effects: it resets LatestVersion, replaces DbConnection and, on
		/// failure, overwrites ErrorMessage. A success leaves any earlier message in place.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				bool isValid = true;
				this.latestVersion = 0;
				try
				{
					// Create Connection
					this.dbConnection = Factory.DatabaseProvider.CreateConnection();
					// Fill Connection with inputted data
					this.StoreInHash(this.DbConnection);
                    // A missing file is not treated as an error here; the version stays 0 and the
                    // existence rule below decides the outcome.
                    try
                    {
                        // Check if db can be used with Ado.Net
					    Factory.DatabaseProvider.IsDatabaseAvailable(this.DbConnection);
					    // Get current version if available
					    this.latestVersion = Factory.DatabaseProvider.GetDatabaseVersion(this.DbConnection);
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        
                    }
					// The two flags are always opposite, so only one of these checks can apply.
					// For example, version 0 with DbmsMustExists true fails as not initialized,
					// while version 0 with it false passes as valid.
					if ( this.latestVersion == 0 && this.DbmsMustExists)
						throw new DatabaseNotInitializedException();
					if (this.latestVersion > 0 && this.DbmsMustNotExists)
						throw new DatabaseAlreadyInUseException();

					// Make valid just make sense if dbms must exists
					if (this.dbmsMustExists)
						Factory.DatabaseProvider.IsDatabaseValid(this.DbConnection);
				}
				catch (System.Data.SqlClient.SqlException e)
				{
					this.errorMessage = e.Message;
					isValid = false;
				}
				catch (Exception e)
				{
					this.errorMessage = e.Message;
					isValid = false;
				}
				return isValid;
			}
		}

		public virtual bool DbmsMustExists
		{
			get { return this.dbmsMustExists;}
			set { this.dbmsMustExists = value;}
		}

		public double LatestVersion { get { return this.latestVersion;}	}
		public ITellaLinConnection DbConnection { get { return this.dbConnection;}}

		public string ErrorMessage
		{
			get { return this.errorMessage;}
			set { this.errorMessage = value; }
		}

		public bool DbmsMustNotExists
		{
			get { return !this.dbmsMustExists; }
			set { this.dbmsMustExists = !value;}
		}
		#endregion

		public virtual void StoreInHash(ITellaLinConnection assistentVo)
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
