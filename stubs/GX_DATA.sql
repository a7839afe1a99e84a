-- Esquema de GX_DATA.mdb para el sustituto del proveedor Jet (stubs/OleDb.cs): solo las tablas
-- que usan los programas. La base pertenece al programa instalado en la carpeta elegida.
-- Se crea con: sqlite3 <carpeta>/GX_DATA.mdb < stubs/GX_DATA.sql
-- Las tablas auxiliares guardan cada línea del archivo de actualización tal como viene:
-- las fechas como texto aaaammdd y el período como aaaamm.
CREATE TABLE AGEAUX (AXAgente TEXT, AXCuit TEXT, AXNombre TEXT, AXGrupo TEXT, AXFecIni TEXT, AXFecFin TEXT);
CREATE TABLE AGENTES (AGAgente TEXT, AGCuit TEXT, AGNombre TEXT, AGGrupo TEXT, AGFecIni DATETIME, AGFecFin DATETIME);
CREATE TABLE FECAUX (FecAuxCateg INTEGER, FecAuxDigito INTEGER, FecAuxPeri TEXT, FecAuxFecVen TEXT);
CREATE TABLE FECVENCI (FecCat INTEGER, FecDig INTEGER, FecPAno INTEGER, FecPMes INTEGER, FecVen DATETIME);
