-- The table KsSistemaLog that SistemaLogBusines writes and reads.
CREATE TABLE KsSistemaLog (
    idLogSistemas INTEGER PRIMARY KEY AUTOINCREMENT,
    userLog TEXT,
    nomeSistema TEXT,
    metodoUtilizado TEXT,
    descricaoMotivo TEXT,
    parametro1 TEXT,
    parametro2 TEXT,
    parametro3 TEXT,
    parametro4 TEXT,
    parametro5 TEXT,
    idCodigoErro INTEGER,
    dataLog DATETIME
);
