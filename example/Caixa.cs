/*
 * A minimal Windows Forms window whose only control, a text box, fills it; each time Enter is
 * pressed, the typed text is passed to Emulador.Print and the box is emptied for the next line.
 */
using System;
using System.Windows.Forms;

namespace LANLATO
{
    /// <summary>
    /// O programa que chama: cada linha digitada e confirmada com Enter vai para o cupom.
    /// </summary>
    public class Caixa : Form
    {
        private TextBox Linha = new TextBox();

        public Caixa()
        {
            this.Text = "Caixa";
            this.ClientSize = new System.Drawing.Size(400, 24);
            this.Linha.Dock = DockStyle.Fill;
            this.Linha.KeyDown += new KeyEventHandler(this.Linha_KeyDown);
            this.Controls.Add(this.Linha);
        }

        private void Linha_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                Emulador.Print(this.Linha.Text);
                this.Linha.Clear();
                // Marks the Enter key as handled, so the key press is not passed on to the text
                // box after the line has been sent.
                e.SuppressKeyPress = true;
            }
        }

        [STAThread]
        public static void Main()
        {
            Application.Run(new Caixa());
        }
    }
}
