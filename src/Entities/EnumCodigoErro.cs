/*
 * Groups the error categories as named values numbered 1 to 8 inside a static holder class.
 */
namespace KsSistemaLog.Entities
{
    public static class EnumCodigoErro
    {
        public enum StatusErro
        {
          Interno = 1,
          Externo = 2,
          WebService = 3,
          Integração = 4,
          Login = 5,
          Filtro = 6,
          TOTVS = 7,
          SAP = 8
        }
    }
}
