using System.Runtime.InteropServices;

namespace IT_ABS.KcmsW32.Porta
{
    /// <summary>
    /// Reads and writes PC I/O ports through the inpout32 library.
    /// </summary>
    public static class Inpout32
    {
        [DllImport("inpout32", EntryPoint = "Inp32")]
        public static extern short Ler(short Porta);

        [DllImport("inpout32", EntryPoint = "Out32")]
        public static extern void Escrever(short Porta, short Valor);
    }
}
