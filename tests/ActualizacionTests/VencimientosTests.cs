/*
 * Checks the due-date update the same way as the agents tests, on table FECVENCI: a good file
 * replaces the old row, while a damaged, empty or failing file leaves it as it was.
 */
using System;
using System.Windows.Forms;
using Xunit;

public class VencimientosTests
{
    private const string VencimientoViejo = "insert into FECVENCI values (9, 9, 2000, 12, '2000-12-20 00:00:00');";

    [Fact]
    public void Actualizar_reemplaza_los_vencimientos_por_los_del_archivo()
    {
        using (Carpeta carpeta = new Carpeta(VencimientoViejo))
        using (Form form = Ventana.Abrir("Vencimientos"))
        {
            // Each six-digit period is split into year and month: '201312' is stored as year 2013
            // and month 12, with due date 2014-01-10.
            string archivo = carpeta.Archivo("vencimientos.txt", "1, 5, '201301', '20130120'", "2, 0, '201312', '20140110'");

            Assert.Equal(new[] { "Se actualizaron los vencimientos correctamente" }, Ventana.Actualizar(form, archivo, carpeta.Ruta));
            Assert.Equal(new[] { "1|5|2013|1|2013-01-20", "2|0|2013|12|2014-01-10" }, carpeta.Filas("select * from FECVENCI order by FecCat"));
        }
    }

    /// <summary>
    /// A NULL period in the second line gives the download-again message; no lines at all write an
    /// empty file and give the RENTAS message.
    /// </summary>
    [Theory]
    [InlineData("No se ha registrado la actualización, descargue el archivo nuevamente e intente realizar la actualización",
        "1, 5, '201301', '20130120'", "2, 0, NULL, '20140110'")]
    [InlineData("No se ha registrado la actualización, consulte en RENTAS Zalvenor")]
    public void Un_archivo_danado_no_toca_los_vencimientos(string mensaje, params string[] lineas)
    {
        using (Carpeta carpeta = new Carpeta(VencimientoViejo))
        using (Form form = Ventana.Abrir("Vencimientos"))
        {
            Assert.Equal(new[] { mensaje }, Ventana.Actualizar(form, carpeta.Archivo("vencimientos.txt", lineas), carpeta.Ruta));
            Assert.Equal(new[] { "9|9|2000|12|2000-12-20" }, carpeta.Filas("select * from FECVENCI"));
        }
    }

    [Fact]
    public void Un_error_a_mitad_deja_los_vencimientos_y_la_ventana_como_estaban()
    {
        using (Carpeta carpeta = new Carpeta(VencimientoViejo))
        using (Form form = Ventana.Abrir("Vencimientos"))
        {
            // The period 2013 has only four digits, so the update throws an ArgumentException
            // midway; the old row must stay and the buttons must remain enabled.
            string archivo = carpeta.Archivo("vencimientos.txt", "1, 5, '201301', '20130120'", "2, 0, '2013', '20140110'");

            Assert.ThrowsAny<ArgumentException>(() => Ventana.Actualizar(form, archivo, carpeta.Ruta));
            Assert.Equal(new[] { "9|9|2000|12|2000-12-20" }, carpeta.Filas("select * from FECVENCI"));
            Assert.True(Ventana.Habilitado(form, "btnExaminar") && Ventana.Habilitado(form, "button1") && Ventana.Habilitado(form, "button2"));
        }
    }
}
