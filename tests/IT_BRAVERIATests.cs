using System;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using IT_ABS;
using Xunit;

namespace Testes
{
    // One class, so that its tests run one at a time against the one inpout32.log.
    public class IT_BRAVERIATests
    {
        private const string Log = "inpout32.log";

        // Starts the driver as the PDV does, then empties the log so that only what follows is read.
        private static DLL_TEC Novo()
        {
            DLL_TEC tec = new IT_BRAVERIA.IT_BRAVERIA();
            File.Delete(Log);
            return tec;
        }

        // The bytes that reached data port 0x60, in hex, in the order sent.
        private static string Enviados()
        {
            return string.Join(" ", File.ReadLines(Log).Where(l => l.StartsWith("60 ")).Select(l => l.Substring(3)));
        }

        [Fact]
        public void IniciarEnviaFcE5ELimpa()
        {
            File.Delete(Log);
            new IT_BRAVERIA.IT_BRAVERIA();
            Assert.Equal("FC E5 D4", Enviados());
        }

        [Fact]
        public void ExibirTextoEnviaOTextoEntreFbEFcSemAcentos()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.ExibirTexto("Ação É"));
            Assert.Equal("FB 41 63 61 6F 20 45 FC", Enviados());
        }

        [Fact]
        public void ExibirTextoVazioEnviaSoFbFcENuloFalha()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.ExibirTexto(""));
            Assert.Equal("FB FC", Enviados());
            Assert.False(tec.ExibirTexto(null));
        }

        [Fact]
        public void ExibirTextoNaLinhaEColunaPosicionaAntes()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.ExibirTexto("Ok", 2, 5));
            Assert.Equal("D6 05 02 FB 4F 6B FC", Enviados());
        }

        [Fact]
        public void PosicionarEnviaColunaELinha()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.Posicionar(1, 7));
            Assert.Equal("D6 07 01", Enviados());
        }

        [Fact]
        public void LimparEnviaD4()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.Limpar());
            Assert.Equal("D4", Enviados());
        }

        [Fact]
        public void LimparLinhaEscreveQuarentaEspacosDaColuna1()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.Limpar(3));
            Assert.Equal("D6 01 03 FB " + string.Join(" ", Enumerable.Repeat("20", 40)) + " FC", Enviados());

            // With no port library every byte's write fails, and so must the call.
            Type tipo = new SemPorta().LoadFromAssemblyPath(typeof(DLL_TEC).Assembly.Location).GetType("IT_BRAVERIA.IT_BRAVERIA");
            Assert.False((bool)tipo.GetMethod("Limpar", new[] { typeof(int) }).Invoke(Activator.CreateInstance(tipo), new object[] { 3 }));
        }

        // Loads a second copy of the driver whose port library cannot be found.
        private class SemPorta : AssemblyLoadContext
        {
            protected override IntPtr LoadUnmanagedDll(string nome)
            {
                throw new DllNotFoundException(nome);
            }
        }

        [Fact]
        public void ApagarEnviaD2()
        {
            DLL_TEC tec = Novo();
            Assert.True(tec.Apagar());
            Assert.Equal("D2", Enviados());
        }
    }
}
