/*
 * Builds a catalog over the program's own assembly, lets the container fill the Canvas imports,
 * then prints the painter's type name and one painting line for each shape found.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace Example
{
    public interface IShape
    {
        string Name { get; }
    }

    /// <summary>
    /// Circle and Square both export under IShape, so the ImportMany on Canvas.Shapes receives one
    /// instance of each.
    /// </summary>
    [Export(typeof(IShape))]
    public class Circle : IShape
    {
        public string Name { get { return "circle"; } }
    }

    [Export(typeof(IShape))]
    public class Square : IShape
    {
        public string Name { get { return "square"; } }
    }

    /// <summary>
    /// With no contract given, Painter is exported under its own type, which matches the Import on
    /// Canvas.Painter.
    /// </summary>
    [Export]
    public class Painter
    {
        public string Paint(IShape shape)
        {
            return "painting a " + shape.Name;
        }
    }

    public class Canvas
    {
        [Import]
        public Painter Painter { get; set; }

        [ImportMany]
        public IShape[] Shapes { get; set; }
    }

    public class Program
    {
        public static void Main()
        {
            var canvas = new Canvas();
            var container = new CompositionContainer(new AggregateCatalog(new AssemblyCatalog(typeof(Program).Assembly)));
            // Composition must run before the loop; an unresolved Painter would stay null and
            // Paint would throw.
            container.ComposeParts(canvas);

            Console.WriteLine("Painter: " + canvas.Painter.GetType().Name);
            foreach (var shape in canvas.Shapes)
            {
                Console.WriteLine(canvas.Painter.Paint(shape));
            }
        }
    }
}
