/*
 * Shows text sent through the static Print method as lines in a docked list box, using one shared
 * form kept in the static EmulSolus field, which Print creates on first use. Lines of up to 48
 * characters are added whole, and longer text is cut into 40-character pieces. Closing the window
 * is cancelled and Escape only hides it, so the form and its lines stay until the next Print shows
 * it again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace LANLATO
{
    /// <summary>
    /// Descrição resumida de Emulador.
    /// </summary>
    public class Emulador : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components = null;
        public Emulador()
        {
            //
            // Necessário para suporte ao Windows Form Designer
            //
            InitializeComponent();
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Código gerado pelo Windows Form Designer
        /// <summary>
        /// Método necessário para suporte ao Designer - não use o editor de código para modificar
        /// o conteúdo deste método.
        /// </summary>
        private void InitializeComponent()
        {
            this.Cupom = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // Cupom
            // 
            this.Cupom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cupom.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Cupom.Location = new System.Drawing.Point(0, 0);
            this.Cupom.Name = "Cupom";
            this.Cupom.Size = new System.Drawing.Size(386, 485);
            this.Cupom.TabIndex = 0;
            this.Cupom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Emulador_KeyDown);
            // 
            // Emulador
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(386, 487);
            this.Controls.Add(this.Cupom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Emulador";
            this.Text = "Emulador";
            this.Closed += new System.EventHandler(this.Emulador_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Emulador_Closing);
            this.KeyDown+=new KeyEventHandler(Emulador_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ListBox Cupom;
        /// <summary>
        /// The shared form that Print writes to. It is null until the first Print call.
        /// </summary>
        public static Emulador EmulSolus;

        /// <summary>
        /// Returns false if anything throws, including a null Texto, whose Length access fails
        /// before any line is added.
        /// </summary>
        public static bool Print(string Texto)
        {
            try
            {
                if(Emulador.EmulSolus == null)
                {
                    Emulador.EmulSolus = new Emulador();
                }
                if(Texto.Length <= 48)
                {
                    Emulador.EmulSolus.Cupom.Items.Add(Texto);
                    // Selecting the last item scrolls the newest line into view.
                    Emulador.EmulSolus.Cupom.SelectedIndex = Emulador.EmulSolus.Cupom.Items.Count - 1;
                }
                else
                {
                    // The loop only runs for text longer than 48 characters. Each pass removes a
                    // non-empty piece, so it ends. For example, 100 characters become lines of 40,
                    // 40 and 20.
                    while(Texto != "")
                    {
                        string Aux = "";
                        if(Texto.Length > 40)
                        {
                            Aux = Texto.Substring(0, 40);
                        }
                        else
                        {
                            Aux = Texto;
                        }
                        Emulador.EmulSolus.Cupom.Items.Add(Aux);
                        Emulador.EmulSolus.Cupom.SelectedIndex = Emulador.EmulSolus.Cupom.Items.Count - 1;
                        Texto = Texto.Remove(0, Aux.Length);
                    }
                }
                Emulador.EmulSolus.Show();
                Emulador.EmulSolus.Visible = false;
                Emulador.EmulSolus.Visible = true;
                Emulador.EmulSolus.Update();
                Emulador.EmulSolus.Refresh();
                Thread.Sleep(50);
                // Processes pending window messages so the form repaints even while the caller
                // keeps the UI thread busy.
                Application.DoEvents();
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void Emulador_Closed(object sender, System.EventArgs e)
        {
            // Replaces the closed form with a new, empty one so later Print calls still have a
            // form to use.
            Emulador.EmulSolus = new Emulador();
        }

        private void Emulador_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels every close request, so the form and its lines are kept.
            e.Cancel = true;
        }

        private void Emulador_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                // Hides the form without clearing it. The next Print shows it again.
                this.Visible = false;
            }
        }
    }
}
