using System;

namespace KsSistemaLog.Entities
{
    /// <summary>
    /// Registro do Log de sistema; cada propriedade é o parâmetro @ de mesmo nome no SQL
    /// </summary>
    public class SistemaLogEntity
    {
        public int idLogSistemas { get; set; }
        public string userLog { get; set; }
        public string nomeSistema { get; set; }
        public string metodoUtilizado { get; set; }
        public string descricaoMotivo { get; set; }
        public string parametro1 { get; set; }
        public string parametro2 { get; set; }
        public string parametro3 { get; set; }
        public string parametro4 { get; set; }
        public string parametro5 { get; set; }
        /// <summary>Número de um EnumCodigoErro.StatusErro</summary>
        public int idCodigoErro { get; set; }
        public DateTime dataLog { get; set; }
    }
}
