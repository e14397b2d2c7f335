// The start: does the host's part for the scripts of src/ on the engine stand-in of stubs/. It
// builds the scene named on the command line, sets its serialized fields, runs one frame of 0.1 s
// for each line of standard input and prints what the scene shows after it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

public static class Programa
{
    private static TextMeshProUGUI _texto;

    public static void Main(string[] args)
    {
        Cargar(args[0]);
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Console.WriteLine(Fotograma(linea));
        }
    }

    /// <summary>
    /// Builds the scene Touch01 … Touch08 as the engine would load it from its scene file.
    /// </summary>
    public static void Cargar(string escena)
    {
        Engine.Clear();
        Screen.width = 1080;
        Screen.height = 1920;
        _texto = null;

        GameObject obj = Crear(escena == "Touch08" ? "Jugador" : escena);
        Component script = obj.AddComponent(Type.GetType(escena));
        if (escena == "Touch07" || escena == "Touch08")
        {
            obj.AddComponent<Rigidbody>();
            Poner(script, "_speed", 5f);
        }
        if (escena == "Touch08")
        {
            GameObject bala = new GameObject("Bala");
            Poner(bala.AddComponent<Bala>(), "_speed", 10f);
            bala.AddComponent<Collider>();
            Poner(script, "_bala", bala);

            GameObject enemigo = new GameObject("Enemy") { tag = "Enemy" };
            Poner(enemigo.AddComponent<Enemy>(), "_speed", 2f);
            enemigo.AddComponent<Rigidbody>();
            enemigo.AddComponent<Collider>();
            Poner(Crear("GameManager").AddComponent<GameManager>(), "_enemy", enemigo);
        }
        else if (escena != "Touch07")
        {
            _texto = Crear("Texto").AddComponent<TextMeshProUGUI>();
            Poner(script, "_Texto", _texto);
        }
    }

    /// <summary>
    /// Runs one frame with the touches of one input line ("phase x y finger", separated by ';')
    /// and returns what the scene shows: the text, or each object's name and position.
    /// </summary>
    public static string Fotograma(string linea)
    {
        Touch[] toques = linea.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(Toque).ToArray();
        Engine.Frame(toques, 0.1f);
        if (_texto != null)
        {
            return _texto.text;
        }
        return string.Join(" | ", Engine.Objects.Select(o => o.name + " " + o.transform.position + (o.GetComponent<Enemy>() is Enemy e ? " vida " + e._vida : "")));
    }

    private static Touch Toque(string texto)
    {
        string[] partes = texto.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        return new Touch
        {
            phase = Enum.Parse<TouchPhase>(partes[0]),
            position = new Vector2(float.Parse(partes[1], CultureInfo.InvariantCulture), float.Parse(partes[2], CultureInfo.InvariantCulture)),
            fingerId = int.Parse(partes[3])
        };
    }

    private static GameObject Crear(string nombre)
    {
        GameObject obj = new GameObject(nombre);
        Engine.Objects.Add(obj);
        return obj;
    }

    private static void Poner(object script, string campo, object valor)
    {
        script.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, valor);
    }
}
