using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace CyteDor
{
    /// <summary>The account the add-in gives a proxy that asks for one.</summary>
    class ProxyCredentials : NetworkCredential
    {
        public ProxyCredentials(string userId, string password) : base(userId, password)
        {
        }
    }

    /// <summary>Triple DES in CBC mode over UTF-8 text, the cipher text in Base64: how saved accounts are kept.</summary>
    class TripleDES
    {
        private readonly byte[] m_Key;
        private readonly byte[] m_IV;

        public TripleDES(byte[] key, byte[] iv)
        {
            m_Key = key;
            m_IV = iv;
        }

        public string Encrypt(string s)
        {
            using (System.Security.Cryptography.TripleDES alg = System.Security.Cryptography.TripleDES.Create())
            using (System.Security.Cryptography.ICryptoTransform t = alg.CreateEncryptor(m_Key, m_IV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(s);
                return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string Decrypt(string s)
        {
            using (System.Security.Cryptography.TripleDES alg = System.Security.Cryptography.TripleDES.Create())
            using (System.Security.Cryptography.ICryptoTransform t = alg.CreateDecryptor(m_Key, m_IV))
            {
                byte[] cipher = Convert.FromBase64String(s);
                return Encoding.UTF8.GetString(t.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }

    /// <summary>Asks for a user ID and password (and a domain, when asked for), which it keeps on OK.</summary>
    class PasswordAsker : Form
    {
        public string m_sUserId = "";
        public string m_sPassword = "";
        public string m_sDomain = "";

        private readonly TextBox m_UserId = new TextBox();
        private readonly TextBox m_Password = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox m_Domain = new TextBox();

        protected PasswordAsker(string title, bool askDomain)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
            table.Controls.Add(new Label { Text = "User ID", AutoSize = true });
            table.Controls.Add(m_UserId);
            table.Controls.Add(new Label { Text = "Password", AutoSize = true });
            table.Controls.Add(m_Password);
            if (askDomain)
            {
                table.Controls.Add(new Label { Text = "Domain", AutoSize = true });
                table.Controls.Add(m_Domain);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            Controls.Add(table);
            AcceptButton = ok;
            CancelButton = cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ok.Click += delegate
            {
                m_sUserId = m_UserId.Text;
                m_sPassword = m_Password.Text;
                m_sDomain = m_Domain.Text;
            };
        }
    }

    class ProxyPasswordAsker : PasswordAsker
    {
        public ProxyPasswordAsker() : base("Proxy server login", false)
        {
        }
    }

    class ServerPasswordAsker : PasswordAsker
    {
        public ServerPasswordAsker() : base("Web server login", true)
        {
        }
    }
}
