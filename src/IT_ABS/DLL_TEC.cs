namespace IT_ABS
{
    /// <summary>
    /// The PDV's keyboard driver: each driver overrides these to drive its keyboard's display.
    /// </summary>
    public abstract class DLL_TEC
    {
        public abstract bool Apagar();

        public abstract bool ExibirTexto(string Texto);

        public abstract bool ExibirTexto(string Texto, int Linha, int Coluna);

        public abstract bool Limpar();

        public abstract bool Limpar(int Linha);

        public abstract bool Posicionar(int Linha, int Coluna);
    }
}
