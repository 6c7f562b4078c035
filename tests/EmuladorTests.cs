/*
 * Exercises Emulador through its static Print method and its EmulSolus window, reading the ListBox
 * named "Cupom" inside that window to see what was printed. Each test calls Print before touching
 * EmulSolus, and the checks look only at the items each test added itself.
 */
using System.Reflection;
using System.Windows.Forms;
using LANLATO;
using Xunit;

namespace LANLATO.Tests
{
    // Emulador.EmulSolus is one window shared by all tests, so they stay in this one class
    // and run one after another.
    public class EmuladorTests
    {
        private static ListBox Cupom()
        {
            return (ListBox)Emulador.EmulSolus.Controls["Cupom"];
        }

        [Fact]
        public void PrintMantemAte48CaracteresECortaOsMaioresEm40()
        {
            Assert.True(Emulador.Print("Inicio"));
            ListBox Lista = Cupom();
            // Counting from Antes keeps the checks valid no matter how many items earlier tests
            // left in the shared list.
            int Antes = Lista.Items.Count;

            Assert.True(Emulador.Print(new string('a', 48)));
            Assert.True(Emulador.Print(new string('b', 100)));

            // Four new items: the 48-character line stays whole, while the 100-character line
            // comes out as 40 + 40 + 20.
            Assert.Equal(Antes + 4, Lista.Items.Count);
            Assert.Equal(new string('a', 48), Lista.Items[Antes]);
            Assert.Equal(new string('b', 40), Lista.Items[Antes + 1]);
            Assert.Equal(new string('b', 40), Lista.Items[Antes + 2]);
            Assert.Equal(new string('b', 20), Lista.Items[Antes + 3]);
            Assert.Equal(Lista.Items.Count - 1, Lista.SelectedIndex);
            Assert.True(Emulador.EmulSolus.Visible);
            Assert.False(Emulador.Print(null));
        }

        [Fact]
        public void EscapeEscondeAJanelaEOProximoPrintMostra()
        {
            Assert.True(Emulador.Print("Antes do Escape"));
            // OnKeyDown is protected on Control, so reflection feeds an Escape key straight to the
            // list box as if it had been typed.
            MethodInfo OnKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            OnKeyDown.Invoke(Cupom(), new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.False(Emulador.EmulSolus.Visible);

            Assert.True(Emulador.Print("Depois do Escape"));
            Assert.True(Emulador.EmulSolus.Visible);
        }

        [Fact]
        public void FecharAJanelaERecusado()
        {
            Assert.True(Emulador.Print("Antes de fechar"));
            Emulador Janela = Emulador.EmulSolus;
            Janela.Close();
            // Close is expected to leave the same instance in place, undisposed and still visible.
            Assert.Same(Janela, Emulador.EmulSolus);
            Assert.False(Janela.IsDisposed);
            Assert.True(Janela.Visible);
        }
    }
}
