/*
 * Holds the settings for encrypting a workbook: an OldOffice flag, an encryption type and key
 * length that apply only with that flag, and a password. Load reads the base session settings,
 * then the flag, and reads the type and key length only when the flag is set. The password is
 * stored only in the form returned by the context's Encrypt, and Load turns it back with Decrypt.
 * Each property raises a change notification when it is set.
 */
using BelveNex.Plugins.Excel.Actions;

namespace BelveNex.Plugins.Excel.Binders.ExcelNative
{
    public class EncryptBinder : ExcelNativeSessionBinder
    {
        #region Fields

        private EncryptionType _EncryptionType;
        private bool _OldOffice;
        private string _KeyLength;
        private string _EncryptionPassword;

        #endregion Fields

        #region Encryption

        private const string POldOffice = "OLDOFFICE";
        private const string PEncryptionType = "ENCRYPTIONTYPE";
        /// <summary>
        /// STRONG is the load fallback and the value Save leaves out.
        /// </summary>
        public const EncryptionType Default_EncryptionType = EncryptionType.STRONG;

        public EncryptionType EncryptionType
        {
            get { return _EncryptionType; }
            set
            {
                _EncryptionType = value;
                RaisePropertyChanged(nameof(EncryptionType));
            }
        }

        public bool OldOffice
        {
            get { return _OldOffice; }
            set
            {
                _OldOffice = value;
                RaisePropertyChanged(nameof(OldOffice));
            }
        }

        private const string PKeyLength = "KEYLENGTH";

        public string KeyLength
        {
            get { return _KeyLength; }
            set
            {
                _KeyLength = value;
                RaisePropertyChanged(nameof(KeyLength));
            }
        }

        private const string PEncryptionPassword = "ENCRYPTIONPASSWORD";

        public string EncryptionPassword
        {
            get { return _EncryptionPassword; }
            set
            {
                _EncryptionPassword = value;
                RaisePropertyChanged(nameof(EncryptionPassword));
            }
        }

        /// <summary>
        /// The key length is kept as text and turned into an integer at run time through the base
        /// GetInt, along with its key.
        /// </summary>
        public int RKeyLength { get { return GetInt(PKeyLength, KeyLength); } }

        #endregion Encryption

        #region Load/Save

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // The OLDOFFICE flag is read first because it decides whether the type and key length
            // are loaded at all. Without it they keep their current values.
            OldOffice = p.GetBoolean(POldOffice);
            if (OldOffice)
            {
                EncryptionType = p.GetEnum(PEncryptionType, Default_EncryptionType);
                KeyLength = p.GetString(PKeyLength, null);
            }

            // Only a non-empty stored value is passed to Decrypt. Otherwise EncryptionPassword is
            // not assigned.
            var es = p.GetString(PEncryptionPassword);
            if (!string.IsNullOrEmpty(es)) EncryptionPassword = context.Decrypt(es);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The flag is written in every case, true or false.
            p.Set(POldOffice, OldOffice);
            if (OldOffice)
            {
                // STRONG is left out, and Load's fallback restores it. KEYLENGTH is written
                // whenever the flag is set.
                if (EncryptionType != Default_EncryptionType)
                {
                    p.Set(PEncryptionType, EncryptionType);
                }
                p.Set(PKeyLength, KeyLength);
            }
            // An empty or null password writes no key. Otherwise the key holds the output of
            // Encrypt, never the plain text.
            if (!string.IsNullOrEmpty(EncryptionPassword)) p.Set(PEncryptionPassword, context.Encrypt(EncryptionPassword));
        }

        #endregion Load/Save
    }
}
