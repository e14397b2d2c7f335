/*
 * xUnit tests that drive each scene through Programa.Cargar and Programa.Fotograma, as the
 * command-line host does. Every test first loads a fresh scene, then feeds touch lines one frame
 * at a time. Touch01 to Touch06 check the returned text. Touch07 and Touch08 read positions and
 * health from Engine.Objects, and the expected numbers follow from the speeds Cargar sets and the
 * 0.1 s frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests never share the engine's static state at the same time.
public class JobsTests
{
    /// <summary>
    /// Takes the first T of each object in Engine.Objects, which holds instantiated copies but not
    /// the Bala and Enemy objects that Cargar makes with new and never lists.
    /// </summary>
    private static List<T> Todos<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

    /// <summary>
    /// Single throws unless exactly one such component is in the scene, so each call also asserts
    /// that there is one.
    /// </summary>
    private static Vector3 Posicion<T>() where T : Component => Todos<T>().Single().transform.position;

    private static void Fotogramas(string linea, int veces)
    {
        for (int i = 0; i < veces; i++)
        {
            Programa.Fotograma(linea);
        }
    }

    [Fact]
    public void Touch01_CuentaLosDedos()
    {
        Programa.Cargar("Touch01");
        Assert.Equal("Dedos tocando la pantalla: 2", Programa.Fotograma("Began 100 100 0;Began 900 900 1"));
        Assert.Equal("Dedos tocando la pantalla: 0", Programa.Fotograma(""));
    }

    [Fact]
    public void Touch02_MuestraLaXDelUltimoToque()
    {
        Programa.Cargar("Touch02");
        Assert.Equal("Posición en x: 300", Programa.Fotograma("Began 300 500 0"));
        Assert.Equal("Posición en x: 700", Programa.Fotograma("Moved 320 500 0;Began 700 100 1"));
    }

    [Fact]
    public void Touch03_IzquierdaDerechaYElCentroNoCambia()
    {
        Programa.Cargar("Touch03");
        Assert.Equal("Izquierda: 100", Programa.Fotograma("Began 100 500 0"));
        Assert.Equal("Derecha: 900", Programa.Fotograma("Began 900 500 1"));
        Assert.Equal("Derecha: 900", Programa.Fotograma("Began 540 500 2"));
    }

    [Fact]
    public void Touch04_AbajoYArriba()
    {
        Programa.Cargar("Touch04");
        Assert.Equal("Abajo: 100", Programa.Fotograma("Began 500 100 0"));
        Assert.Equal("Arriba: 1500", Programa.Fotograma("Began 500 1500 1"));
    }

    [Fact]
    public void Touch05_LadoXYDedo()
    {
        Programa.Cargar("Touch05");
        Assert.Equal("Izquierda: 100 dedo: 3", Programa.Fotograma("Began 100 10 3"));
    }

    [Fact]
    public void Touch06_MovimientoDesdeElInicio()
    {
        Programa.Cargar("Touch06");
        Programa.Fotograma("Began 100 100 0");
        Programa.Fotograma("Moved 130 90 0");
        // The expected (60, -20) is the last point minus the Began point (160-100, 80-100), not
        // minus the previous Moved point, which would give (30, -10).
        Assert.Equal("Movimiento : (60.00, -20.00)", Programa.Fotograma("Moved 160 80 0"));
    }

    [Fact]
    public void Touch07_ElArrastreMueveYSoltarPara()
    {
        Programa.Cargar("Touch07");
        Programa.Fotograma("Began 100 100 0");
        Programa.Fotograma("Moved 100 300 0");
        Fotogramas("", 2);
        // With _speed 5 and 0.1 s frames a moving body covers 0.5 per frame, and Frame moves
        // bodies before Update runs. So y 1 and then 1.5 fit two moving frames after the drag, one
        // more on the Ended frame, and then a stop.
        Assert.Equal(1f, Posicion<Touch07>().y, 3);
        Programa.Fotograma("Ended 100 300 0");
        Fotogramas("", 2);
        Assert.Equal(1.5f, Posicion<Touch07>().y, 3);
        Assert.Equal(0f, Posicion<Touch07>().x, 3);
    }

    [Fact]
    public void Touch08_ElPrimerDedoIzquierdoDirigeDentroDeLosLimites()
    {
        Programa.Cargar("Touch08");
        Programa.Fotograma("Began 100 100 0");
        Programa.Fotograma("Moved 200 100 0");
        Programa.Fotograma("Began 300 900 1");
        Programa.Fotograma("Moved 300 1900 1");
        Programa.Fotograma("");
        Assert.Equal(1.5f, Posicion<Touch08>().x, 3);
        Assert.Equal(0f, Posicion<Touch08>().y, 3);

        Programa.Fotograma("Ended 200 100 0");
        Fotogramas("", 2);
        Assert.Equal(2f, Posicion<Touch08>().x, 3);

        Programa.Fotograma("Began 100 1000 2");
        Fotogramas("Moved 200 900 2", 20);
        Assert.Equal(new Vector3(2.7f, -3.3f, 0f), Posicion<Touch08>());
        Fotogramas("Moved 0 1100 2", 40);
        Assert.Equal(new Vector3(-2.7f, 5f, 0f), Posicion<Touch08>());
    }

    [Fact]
    public void Touch08_CadaToqueDerechoDisparaUnaBala()
    {
        Programa.Cargar("Touch08");
        Programa.Fotograma("Began 900 100 0");
        // Bala's _speed of 10 gives 1 unit per 0.1 s frame, so the step from 1.5 to 2.5 is one
        // frame of flight; Posicion's Single also asserts that the left Began fired no second
        // bullet.
        Assert.Equal(1.5f, Posicion<Bala>().y, 3);
        Programa.Fotograma("Moved 950 100 0;Began 100 100 1");
        Assert.Equal(2.5f, Posicion<Bala>().y, 3);
    }

    [Fact]
    public void Touch08_DosBalasQueSeCruzanSiguenVolando()
    {
        Programa.Cargar("Touch08");
        Programa.Fotograma("Began 900 100 0;Began 950 100 1");
        Programa.Fotograma("");
        // Both bullets overlap from their first frame, so finding both still at 2.5 shows their
        // contact neither destroyed nor stopped them.
        Assert.Equal(new[] { 2.5f, 2.5f }, Todos<Bala>().Select(b => (float)Math.Round(b.transform.position.y, 3)));
    }

    [Fact]
    public void Touch08_LaBalaDaniaYElEnemigoCaeAlSegundoGolpe()
    {
        Programa.Cargar("Touch08");
        Programa.Fotograma("");
        Enemy enemigo = Todos<Enemy>().Single();
        // Drags toward the enemy, right when it is on the positive side and left otherwise, until
        // the player is within 0.25 of it on x, so the shots can reach it.
        float x = enemigo.transform.position.x > 0f ? 200f : 0f;
        Programa.Fotograma("Began 100 100 0");
        Programa.Fotograma($"Moved {x} 100 0");
        while (Math.Abs(Posicion<Touch08>().x - enemigo.transform.position.x) > 0.25f)
        {
            Programa.Fotograma($"Moved {x} 100 0");
        }
        Programa.Fotograma($"Ended {x} 100 0");

        Programa.Fotograma("Began 900 100 1");
        Fotogramas("", 12);
        Assert.Empty(Todos<Bala>());
        Assert.Equal(1f, enemigo._vida);

        Programa.Fotograma("Began 900 100 2");
        Fotogramas("", 12);
        Assert.Empty(Todos<Bala>());
        Assert.DoesNotContain(enemigo.gameObject, Engine.Objects);
    }

    [Fact]
    public void Touch08_LosEnemigosCaen()
    {
        Programa.Cargar("Touch08");
        Fotogramas("", 3);
        float y = Posicion<Enemy>().y;
        Programa.Fotograma("");
        // Enemy's _speed of 2 over one 0.1 s frame gives the 0.2 drop.
        Assert.Equal(y - 0.2f, Posicion<Enemy>().y, 3);
    }

    [Fact]
    public void GameManager_OleadasDeDiezEnemigos()
    {
        Programa.Cargar("Touch08");
        List<int> fotogramas = new List<int>();
        for (int fotograma = 1; fotograma <= 351; fotograma++)
        {
            int antes = Todos<Enemy>().Count;
            Programa.Fotograma("");
            List<Enemy> enemigos = Todos<Enemy>();
            if (enemigos.Count > antes)
            {
                fotogramas.Add(fotograma);
                Vector3 p = enemigos.Last().transform.position;
                Assert.InRange(p.x, -2.5f, 2.5f);
                Assert.InRange(p.y, 8f, 11f);
                Assert.Equal(0f, p.z);
            }
        }
        // Ten spawns come 30 frames (3 s) apart starting at the first frame, then the next comes
        // 80 frames (8 s) after the tenth.
        Assert.Equal(new[] { 1, 31, 61, 91, 121, 151, 181, 211, 241, 271, 351 }, fotogramas);
    }
}
