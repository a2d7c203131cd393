/*
 * Shows a fixed-size, always-on-top dialog with a user name box, a masked password box and a
 * remember check box, and offers static helpers that keep those credentials in the current user's
 * registry. The writer joins name and password with a tab, encrypts the pair with an RSA key from
 * a named, persisted key container and stores the bytes as a registry value. The reader opens the
 * same key, decrypts, and splits the text back into two parts. Both directions swallow every
 * exception, so a failure leaves the registry untouched or both outputs null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using System.Security;

namespace EvviVan
{
    public class ProxyCredentials : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private Button buttonOK;
        private Button buttonCancel;
        private Label labelUserName;
        private Label labelPassword;
        /// <summary>
        /// The user name box, public like the two controls below it.
        /// </summary>
        public TextBox _ff4a_;
        /// <summary>
        /// Password box; UseSystemPasswordChar masks its text.
        /// </summary>
        public TextBox _f1c8c_;
        /// <summary>
        /// Check box whose caption key is ~RememberCredentials.
        /// </summary>
        public CheckBox _f1c8d_;

        public ProxyCredentials()
        {
            InitializeComponent();
            // Runs after InitializeComponent, once every control and its tilde-prefixed
            // placeholder text exists.
            GalriVia.SharedResources.TranslateControls(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static byte[] Encrypt(string Data, string Password)
        {
            try
            {
                // The container name selects a key pair in the user's key store, and
                // PersistKeyInCsp keeps it there, so Decrypt in a later run opens the same key
                // that Encrypt used.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "FluidSIM" });
                rsa.PersistKeyInCsp = true;
                rsa.ExportParameters(true);
                // encrypt data
                string plainText = Data;
                byte[] unencryptedBytes = Encoding.Unicode.GetBytes(plainText);
                // The false argument picks PKCS#1 v1.5 padding. UTF-16 doubles each character, so
                // a long name and password pair can exceed one RSA block and throw, which ends in
                // a null return.
                byte[] encryptedBytes = rsa.Encrypt(unencryptedBytes, false);
                return encryptedBytes;
            }
            catch (Exception)
            {
            }

            return null;
        }

        private static string Decrypt(byte[] EncryptedData)
        {
            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "FluidSIM" });
                rsa.PersistKeyInCsp = true;
                rsa.ExportParameters(true);
                // decrypt data
                byte[] decryptedBytes = rsa.Decrypt(EncryptedData, false);
                string retVal = Encoding.Unicode.GetString(decryptedBytes);
                return retVal;
            }
            catch (Exception)
            {
            }

            return null;
        }

        public static byte[] _f1c83_(string name, string password, string key)
        {
            // A tab inside the name or password gives the reader more than two parts, so it then
            // returns null for both.
            return ProxyCredentials.Encrypt(name + "\t" + password, key);
        }

        public static string _f1c84_(byte[] bytes)
        {
            return ProxyCredentials.Decrypt(bytes);
        }

        public static void _f1c85_(string userName, string password)
        {
            try
            {
                string keyName = @"Software\Zallevia Didactic\Register";
                // Opens the key for writing; if it does not exist, it is created and then opened
                // again with write access.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, true);
                if (key == null)
                {
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, true);
                }
                if (key != null)
                {
                    // A byte array is stored as a binary value. If encryption failed and returned
                    // null, SetValue throws and the catch below drops the write.
                    key.SetValue("Proxy", ProxyCredentials._f1c83_(userName, password, System.Environment.UserName));
                    key.Close();
                }
            }
            catch { }
        }

        public static void _f1c87_(out string userName, out string password)
        {
            // Both outputs start null, so every early exit or swallowed exception reports no
            // credentials.
            userName = null;
            password = null;
            try
            {
                Microsoft.Win32.RegistryKey key3;
                key3 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Zallevia Didactic\Register");
                if (key3 != null)
                {
                    try
                    {
                        // A missing value gives null and skips decoding. A value that is not
                        // binary fails the cast and lands in the catch that resets both outputs.
                        byte[] license = (byte[])key3.GetValue("Proxy");
                        if (license != null)
                        {
                            string decrypted = ProxyCredentials._f1c84_(license);
                            // If decryption failed, decrypted is null and Split throws, which also
                            // ends in the inner catch.
                            string[] values = decrypted.Split('\t');
                            // Example: user<tab>pw1 splits into two parts and fills both outputs;
                            // a<tab>b<tab>c gives three parts and leaves both null.
                            if (values.Length == 2)
                            {
                                userName = values[0];
                                password = values[1];
                            }
                        }
                    }
                    catch
                    {
                        userName = null;
                        password = null;
                    }
                    finally
                    {
                        key3.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the controls. OK and Cancel carry DialogResult values and are set as AcceptButton
        /// and CancelButton, so Enter and Esc close the dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelUserName = new System.Windows.Forms.Label();
            this._ff4a_ = new System.Windows.Forms.TextBox();
            this._f1c8c_ = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this._f1c8d_ = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(178, 128);
            this.buttonOK.Name = "_fbb7_";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "~ButtonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(259, 128);
            this.buttonCancel.Name = "_f1019_";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "~ButtonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(12, 16);
            this.labelUserName.Name = "_f1c8a_";
            this.labelUserName.Size = new System.Drawing.Size(90, 13);
            this.labelUserName.TabIndex = 0;
            this.labelUserName.Text = "~LabelUserName";
            // 
            // _ff4a_
            // 
            this._ff4a_.Location = new System.Drawing.Point(98, 13);
            this._ff4a_.Name = "_ff4a_";
            this._ff4a_.Size = new System.Drawing.Size(236, 20);
            this._ff4a_.TabIndex = 1;
            // 
            // _f1c8c_
            // 
            this._f1c8c_.Location = new System.Drawing.Point(98, 54);
            this._f1c8c_.Name = "_f1c8c_";
            this._f1c8c_.Size = new System.Drawing.Size(236, 20);
            this._f1c8c_.TabIndex = 3;
            this._f1c8c_.UseSystemPasswordChar = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 57);
            this.labelPassword.Name = "_f1c8b_";
            this.labelPassword.Size = new System.Drawing.Size(86, 13);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "~LabelPassword";
            // 
            // _f1c8d_
            // 
            this._f1c8d_.AutoSize = true;
            this._f1c8d_.Location = new System.Drawing.Point(98, 92);
            this._f1c8d_.Name = "_f1c8d_";
            this._f1c8d_.Size = new System.Drawing.Size(136, 17);
            this._f1c8d_.TabIndex = 4;
            this._f1c8d_.Text = "~RememberCredentials";
            this._f1c8d_.UseVisualStyleBackColor = true;
            // 
            // ProxyCredentials
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(346, 163);
            this.Controls.Add(this._f1c8d_);
            this.Controls.Add(this._f1c8c_);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this._ff4a_);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyCredentials";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "~ProxyCredentials";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
