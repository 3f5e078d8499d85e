namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    /// <summary>
    /// Binder for the workbook connection action (native version)
    /// </summary>
    public class ConnectWorkbookNativeBinder : GenericBinder
    {
        private const string PWorkbook = "WORKBOOK";
        private const string POpenPassword = "OpenPassword";
        private const string PTemplatePassword = "TemplatePassword";
        private const string PWorkbookTemplate = "TEMPLATENAME";
        private const string PInvisible = "INVISIBLE";
        private const string PVisible = "VISIBLE";
        private const string PWorkbookExist = "OVERWRITE";
        private const string PWorkbookTemplateExist = "TEMPLATE";
        private const string PConnectionType = "CONNECTBY";

        /// <summary>
        /// Default Connection Type of the action.
        /// </summary>
        public const Actions.Connection Default_ConnectionType = Actions.Connection.Open;

        private Actions.Connection _ConnectionType;
        /// <summary>
        /// Gets or sets the ConnectionType represented by :ConnectionType
        /// property.
        /// </summary>
        public Actions.Connection ConnectionType
        {
            get { return _ConnectionType; }
            set
            {
                _ConnectionType = value;
                RaisePropertyChanged("ConnectionType");
            }
        }

        /// <summary>
        /// WORKBOOK
        /// </summary>
        private string _Workbook;
        /// <summary>
        /// Gets or sets the Workbook represented
        /// by :Workbook property.
        /// </summary>
         public string Workbook
        {
            get { return _Workbook; }
            set
            {
                _Workbook = value;
                RaisePropertyChanged("Workbook");
            }
        }

          /// <summary>
          /// OpenPassword
          /// </summary>
          private string _OpenPassword;
          /// <summary>
          /// Gets or sets the OpenPassword represented
          /// by :OpenPassword property.
          /// </summary>
          public string OpenPassword
          {
              get { return _OpenPassword; }
              set
              {
                  _OpenPassword = value;
                  RaisePropertyChanged(POpenPassword);
              }
          }

          /// <summary>
          /// TemplatePassword
          /// </summary>
          private string _TemplatePassword;
          /// <summary>
          /// Gets or sets the TemplatePassword represented
          /// by :TemplatePassword property.
          /// </summary>
          public string TemplatePassword
          {
              get { return _TemplatePassword; }
              set
              {
                  _TemplatePassword = value;
                  RaisePropertyChanged(PTemplatePassword);
              }
          }

        /// <summary>
        /// WorkbookTemplate
        /// </summary>
        private string _WorkbookTemplate;
        /// <summary>
        /// Gets or sets the WorkbookTemplate represented
        /// by :WorkbookTemplate property.
        /// </summary>
         public string WorkbookTemplate
        {
            get { return _WorkbookTemplate; }
            set
            {
                _WorkbookTemplate = value;
                RaisePropertyChanged("WorkbookTemplate");
            }
        }

         /// <summary>
         /// Invisible
         /// </summary>
         private bool _Invisible;
         /// <summary>
         /// Gets or sets the Invisible represented
         /// by :Invisible property.
         /// </summary>
         public bool Invisible
         {
             get { return _Invisible; }
             set
             {
                 _Invisible = value;
                 RaisePropertyChanged("Invisible");
             }
         }

         /// <summary>
         /// bool parameter to shows if an existing workbook is overwritten
         /// </summary>
         private bool _WorkbookExist;
         /// <summary>
         /// Gets or sets whether an existing workbook is overwritten.
         /// </summary>
         public bool WorkbookExist
         {
             get { return _WorkbookExist; }
             set
             {
                 _WorkbookExist = value;
                 RaisePropertyChanged("WorkbookExist");
             }
         }

         private bool _SetWorksheetTemplateVariable;
         /// <summary>
         /// bool template variable to
         /// Gets or sets the WorkSheetTemplate variable setting.
         /// </summary>
         public bool SetWorksheetTemplateVariable
         {
             get { return _SetWorksheetTemplateVariable; }
             set
             {
                 _SetWorksheetTemplateVariable = value;
                 RaisePropertyChanged("SetWorksheetTemplateVariable");
             }
         }

        /// <summary>
        /// Gets the bound Workbook argument as specified by
        /// :PWorkbook.
        /// </summary>
        public string RWorkbook
        {
            get
            {
                if (Workbook == null)
                    throw new MissingRequiredParameterException(PWorkbook);
                return Workbook;
            }
        }

        /// <summary>
        /// Loads the binder state from aml parameter. This method assumes that
        /// the caller had sanitized the AML Parameter.
        /// </summary>
        /// <param name="p">aml parameter to be loaded from and binder to be
        /// set state of.</param>
        /// <param name="context">
        /// The encompassing context for the binder action.
        /// </param>
        public override void Load(AmlParam p, IContext context)
        {
            // Base state is loaded first so the session name and the fields below overwrite
            // anything the base class sets.
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);
            // A definition with no connection type loads as Open, which pairs with Save leaving
            // the key out when the type is the default.
            ConnectionType = p.GetEnum<Actions.Connection>(PConnectionType, Default_ConnectionType, false);
            // Open and Create are handled in separate blocks; any other connection type loads only
            // the session name and connection type.
            if (ConnectionType == Actions.Connection.Open)
            {
                Workbook = p.GetString(PWorkbook, null);
                // The stored password is held encrypted; it is decrypted only when present and
                // non-empty, so OpenPassword stays at its prior value otherwise.
                string o = p.GetString(POpenPassword);
                if (!string.IsNullOrEmpty(o))
                    OpenPassword = context.Decrypt(o);

                // Both the INVISIBLE flag and VISIBLE set to "NO" make the workbook hidden; either
                // one is enough, and VISIBLE cannot turn a hidden flag back off.
                Invisible = p.GetBoolean(PInvisible);

                // GetString here has no fallback argument; if it returned null for a missing
                // VISIBLE key, Equals would throw, so this relies on it returning a non-null
                // value.
                if (p.GetString(PVisible).Equals("NO"))
                {
                    Invisible = true;
                }             
            }
            if (ConnectionType == Actions.Connection.Create)
            {
                  Workbook = p.GetString(PWorkbook, null);
                  Invisible = p.GetBoolean(PInvisible);
                  if (p.GetString(PVisible).Equals("NO"))
                  {
                    Invisible = true;
                  }
                  // The OVERWRITE key feeds WorkbookExist, so a true value means an existing
                  // workbook is overwritten.
                  WorkbookExist = p.GetBoolean(PWorkbookExist); 
                  
                  // The mere presence of TEMPLATENAME turns the template option on, even when its
                  // value is empty.
                  if(p.Has(PWorkbookTemplate))
                  {
                    SetWorksheetTemplateVariable = true;
                    WorkbookTemplate = p.GetString(PWorkbookTemplate);
                    // Template password is decrypted only when stored non-empty, mirroring how
                    // Save writes it.
                    string o = p.GetString(PTemplatePassword);
                    if (!string.IsNullOrEmpty(o))
                        TemplatePassword = context.Decrypt(o);
                  }                
            }                 
        }
        /// <summary>
        /// Saves the binder state from aml parameter.
        /// </summary>
        /// <param name="p">aml parameter to be saved to and binder to read the
        /// state from.</param>
        /// <param name="context">
        /// The encompassing context for the binder action.
        /// </param>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);
            // The connection type is written only when it differs from Open, so a saved Open step
            // carries no CONNECTBY key and reloads as Open through the default.
            if (ConnectionType != Default_ConnectionType)
            {
                p.Set(PConnectionType, ConnectionType);
            }

            if (ConnectionType == Actions.Connection.Open)
            {
                 p.Set(PWorkbook, Workbook);

                // Only a non-empty password is encrypted and stored; an empty one leaves the key
                // out entirely.
                if (!string.IsNullOrEmpty(OpenPassword))
                    p.Set(POpenPassword, context.Encrypt(OpenPassword));
              
                // Hidden mode is saved only as VISIBLE = "NO"; INVISIBLE is never written, and a
                // visible workbook writes nothing, so Load sees the flag false.
                if (Invisible)
                {
                   p.Set(PVisible, "NO");                  
                }              
            }
            if (ConnectionType == Actions.Connection.Create) 
            {
                p.Set(PWorkbook, Workbook);

                 if (Invisible)
                {
                    p.Set(PVisible, "NO");
                }
                // WorkbookExist is written under the OVERWRITE key whether true or false.
                p.Set(PWorkbookExist, WorkbookExist);     

                // Template name and password are written only when the template option is on;
                // otherwise Load finds no TEMPLATENAME and leaves the option off.
                if (SetWorksheetTemplateVariable)
                {
                    p.Set(PWorkbookTemplate, WorkbookTemplate);
                    if (!string.IsNullOrEmpty(TemplatePassword))
                        p.Set(PTemplatePassword, context.Encrypt(TemplatePassword));
                }            
            }                       
        }
    }
}
