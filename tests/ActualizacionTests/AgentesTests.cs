/*
 * Checks the agents update end to end: each test builds a temporary database with one old agent
 * row, opens the agents window, and drives Examinar, Actualizar and Sí through Ventana. It then
 * reads AGENTES back as pipe-joined rows, with dates as yyyy-MM-dd. A good file must replace the
 * old row, and a damaged or failing one must leave it as it was.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class AgentesTests
{
    /// <summary>
    /// Old row that a good update must remove and a bad one must leave intact.
    /// </summary>
    private const string AgenteViejo = "insert into AGENTES values ('9', '20-99999999-9', 'VIEJO', 'Z', '2000-01-01 00:00:00', '2000-12-31 00:00:00');";

    [Fact]
    public void Actualizar_reemplaza_los_agentes_por_los_del_archivo()
    {
        using (Carpeta carpeta = new Carpeta(AgenteViejo))
        using (Form form = Ventana.Abrir("Agentes"))
        {
            string archivo = carpeta.Archivo("agentes.dat",
                "'1', '20-11111111-1', 'PEREZ JUAN', 'A', '20130115', '20141231'",
                "'2', '27-22222222-2', 'GOMEZ ANA', 'B', '', '20150630'");

            Assert.Equal(new[] { "Se actualizaron los Agentes correctamente" }, Ventana.Actualizar(form, archivo, carpeta.Ruta));
            // The empty start date of agent 2 is expected back as 0100-01-01, and 20130115 as
            // 2013-01-15.
            Assert.Equal(new[] {
                "1|20-11111111-1|PEREZ JUAN|A|2013-01-15|2014-12-31",
                "2|27-22222222-2|GOMEZ ANA|B|0100-01-01|2015-06-30" }, carpeta.Filas("select * from AGENTES order by AGAgente"));
        }
    }

    /// <summary>
    /// A NULL field in the second line gives the download-again message. With no lines, the params
    /// array is empty, the file is written empty, and the message sends the user to RENTAS.
    /// </summary>
    [Theory]
    [InlineData("No se ha registrado la actualización, descargue el archivo nuevamente e intente realizar la actualización",
        "'1', '20-11111111-1', 'PEREZ JUAN', 'A', '20130115', '20141231'", "'2', NULL, 'GOMEZ ANA', 'B', '', '20150630'")]
    [InlineData("No se ha registrado la actualización, consulte en RENTAS Zalvenor")]
    public void Un_archivo_danado_no_toca_los_agentes(string mensaje, params string[] lineas)
    {
        using (Carpeta carpeta = new Carpeta(AgenteViejo))
        using (Form form = Ventana.Abrir("Agentes"))
        {
            Assert.Equal(new[] { mensaje }, Ventana.Actualizar(form, carpeta.Archivo("agentes.dat", lineas), carpeta.Ruta));
            Assert.Equal(new[] { "9|20-99999999-9|VIEJO|Z|2000-01-01|2000-12-31" }, carpeta.Filas("select * from AGENTES"));
        }
    }

    [Fact]
    public void Un_error_a_mitad_deja_los_agentes_y_la_ventana_como_estaban()
    {
        using (Carpeta carpeta = new Carpeta(AgenteViejo))
        using (Form form = Ventana.Abrir("Agentes"))
        {
            // The first line is valid and the second carries the four-digit date 2015. The
            // exception must reach the test, the old row must survive, and the three buttons must
            // be enabled.
            string archivo = carpeta.Archivo("agentes.dat",
                "'1', '20-11111111-1', 'PEREZ JUAN', 'A', '20130115', '20141231'",
                "'2', '27-22222222-2', 'GOMEZ ANA', 'B', '2015', '20150630'");

            Assert.ThrowsAny<ArgumentException>(() => Ventana.Actualizar(form, archivo, carpeta.Ruta));
            Assert.Equal(new[] { "9|20-99999999-9|VIEJO|Z|2000-01-01|2000-12-31" }, carpeta.Filas("select * from AGENTES"));
            Assert.True(Ventana.Habilitado(form, "btnExaminar") && Ventana.Habilitado(form, "button1") && Ventana.Habilitado(form, "button2"));
        }
    }
}
