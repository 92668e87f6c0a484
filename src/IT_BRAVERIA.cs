/*
 * Sends bytes to a display through port I/O. Every byte goes through Escrever, which waits for bit
 * 0x02 of port 0x64 to clear, writes the byte to port 0x60, then busy-waits for Velocidade
 * iterations. The constructor sends 0xFC and 0xE5 and then clears. Text is framed between 0xFB and
 * 0xFC. Positioning sends 0xD6, then the column, then the row. Each public method returns false if
 * anything throws.
 */
using System.Threading;
using IT_ABS;
using IT_ABS.KcmsW32.Porta;

namespace IT_BRAVERIA
{
    public class IT_BRAVERIA : DLL_TEC
    {
        private const int Endereco = 0x60;
        bool ComThread = PdvParam.PdvParam.TclThread;
        int Velocidade = PdvParam.PdvParam.TclDelay;

        public IT_BRAVERIA()
        {
            try
            {
                // The constructor replaces the value read from PdvParam, so every instance uses
                // 2000000 as its busy-wait count.
                Velocidade = 2000000;
                Escrever(0xFC);
                Escrever(0xE5);
                this.Limpar();
            }
            catch { }
        }

        public override bool Apagar()
        {
            try
            {
                Escrever(0xD2);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool ExibirTexto(string Texto)
        {
            try
            {
                Escrever(0xFB);
                // A null Texto throws after 0xFB has been sent, and the method returns false.
                for (int a = 0; a < Texto.Length; a++)
                {
                    // The byte cast keeps only the low 8 bits of characters FiltraChr leaves
                    // unchanged, so '€' (U+20AC) is sent as 0xAC.
                    Escrever((byte)FiltraChr(Texto[a]));
                }
                Escrever(0xFC);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool ExibirTexto(string Texto, int Linha, int Coluna)
        {
            try
            {
                this.Posicionar(Linha, Coluna);
                return ExibirTexto(Texto);
            }
            catch
            {
                return false;
            }
        }

        public override bool Limpar()
        {
            try
            {
                Escrever(0xD4);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool Limpar(int Linha)
        {
            try
            {
                bool Posicionou = this.Posicionar(Linha, 1);
                // ExibirTexto runs first, so the 40 spaces are written even when positioning
                // failed; the result is true only if both succeeded.
                return this.ExibirTexto("                                        ") && Posicionou;
            }
            catch
            {
                return false;
            }
        }

        public override bool Posicionar(int Linha, int Coluna)
        {
            try
            {
                Escrever(0xD6);
                // Values above 255 wrap, so 300 is sent as 44.
                Escrever((byte)Coluna);
                Escrever((byte)Linha);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Funcoes Privadas

        private void Escrever(byte Valor)
        {
            // Aguarda que a porta esteja desocupada
            while ((Inpout32.Ler(0x64) & 0x02) != 0) ;
            // Envia dados
            Inpout32.Escrever(Endereco, Valor);
            // Escrever does not wait for this thread.
            new Thread(Dispara).Start();
            Processa();
        }

        private void Dispara()
        {
            int a = 0;
            while (a < 1)
                a++;
            Thread.Sleep(1);
        }

        private void Processa()
        {
            int a = 0;
            // This count is the per-byte delay, so its duration depends on CPU speed.
            while (a < Velocidade)
                a++;

        }

        /// <summary>
        /// Maps the listed accented letters to plain ASCII, e.g. 'ç' becomes 99 ('c'). Letters not
        /// listed, such as 'â', are returned unchanged.
        /// </summary>
        private char FiltraChr(char C)
        {
            switch (C)
            {
                case 'ã': { return (char)97; }
                case 'à': { return (char)97; }
                case 'á': { return (char)97; }
                case 'í': { return (char)105; }
                case 'ó': { return (char)111; }
                case 'ú': { return (char)117; }
                case 'õ': { return (char)111; }
                case 'é': { return (char)101; }
                case 'ç': { return (char)99; }
                case 'Ç': { return (char)67; }
                case 'É': { return (char)69; }
                case 'Ã': { return (char)65; }
                case 'Á': { return (char)65; }
                case 'À': { return (char)65; }
                case 'Í': { return (char)73; }
                case 'Ó': { return (char)79; }
                case 'Ú': { return (char)85; }
                case 'Õ': { return (char)79; }
            }
            return C;
        }
        #endregion
    }
}
