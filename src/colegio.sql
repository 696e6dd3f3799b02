-- Tables of the school database read through colegioEntities, for SQLite; matches colegioModel.ssdl.
CREATE TABLE alumno (
  idalumno int NOT NULL PRIMARY KEY,
  nombre nvarchar,
  fechaingreso datetime,
  fechadenac datetime,
  telefonohab nvarchar,
  telefonocel nvarchar,
  telefonoemp nvarchar,
  cedularep nvarchar,
  nombrerep nvarchar,
  fotoalumno nvarchar,
  fotorep nvarchar,
  rifrep nvarchar,
  nombrejuridico nvarchar,
  direccionfiscal nvarchar,
  direction nvarchar,
  edad int,
  egresado int,
  Grado nvarchar,
  seccion nvarchar
);
CREATE TABLE mensualidad (
  idmensualidad int NOT NULL PRIMARY KEY,
  idalumno int NOT NULL REFERENCES alumno (idalumno),
  mes datetime,
  Saldo decimal,
  idtran nvarchar,
  idperiodo int,
  idinscripcion int,
  costo decimal,
  costoanterior decimal
);
CREATE TABLE periodo (
  idperiodo int NOT NULL PRIMARY KEY,
  Descripcion nvarchar,
  desde nvarchar,
  hasta nvarchar,
  inscripcion decimal,
  mensualidad decimal,
  estatus int,
  cantmeses int,
  mesdesde int,
  meshasta int
);
