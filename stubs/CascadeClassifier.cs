// Stand-in for Emgu CV's CascadeClassifier, which no package registry here serves: reads a Haar cascade in
// OpenCV's XML format and evaluates it over the grey picture, window by window, at a range of scales.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Emgu.CV
{
    public class CascadeClassifier
    {
        class WeakClassifier
        {
            // Each node: left, right, feature, threshold; a child of 0 or less is the leaf of that index negated.
            public double[] Nodes, Leaves;
        }

        class Stage
        {
            public double Threshold;
            public WeakClassifier[] Classifiers;
        }

        readonly int _width, _height;
        // Each feature: rectangles of five numbers, x, y, width, height and weight, in the window.
        readonly double[][] _features;
        readonly Stage[] _stages;

        public CascadeClassifier(string fileName)
        {
            try
            {
                XElement cascade = XDocument.Load(fileName).Root.Element("cascade");
                _width = (int)cascade.Element("width");
                _height = (int)cascade.Element("height");
                _features = cascade.Element("features").Elements()
                    .Select(f => f.Element("rects").Elements().SelectMany(Numbers).ToArray()).ToArray();
                _stages = cascade.Element("stages").Elements().Select(s => new Stage
                {
                    Threshold = (double)s.Element("stageThreshold"),
                    Classifiers = s.Element("weakClassifiers").Elements().Select(w => new WeakClassifier
                    {
                        Nodes = Numbers(w.Element("internalNodes")),
                        Leaves = Numbers(w.Element("leafValues"))
                    }).ToArray()
                }).ToArray();
            }
            catch (Exception ex)
            {
                throw new ArgumentException(String.Format("Unable to read the cascade file {0}: {1}", fileName, ex.Message), ex);
            }
        }

        /// <summary>
        /// The window grows by scaleFactor from the cascade's size on; the hits are grouped, and a group
        /// counts when more than minNeighbors hits make it.
        /// </summary>
        public Rectangle[] DetectMultiScale(Mat image, double scaleFactor, int minNeighbors)
        {
            int cols = image.Cols, rows = image.Rows;
            var hits = new List<Rectangle>();
            for (double scale = 1; cols / scale >= _width && rows / scale >= _height; scale *= scaleFactor)
            {
                // Integral images of the grey picture shrunk by scale, and of its squares.
                int w = (int)(cols / scale), h = (int)(rows / scale), stride = w + 1;
                var sum = new double[stride * (h + 1)];
                var squares = new double[sum.Length];
                for (int y = 1; y <= h; y++)
                {
                    for (int x = 1; x <= w; x++)
                    {
                        double sx = (x - 0.5) * scale - 0.5, sy = (y - 0.5) * scale - 0.5;
                        double grey = 0.114 * image.Sample(sx, sy, 0) + 0.587 * image.Sample(sx, sy, 1) + 0.299 * image.Sample(sx, sy, 2);
                        int i = y * stride + x;
                        sum[i] = grey + sum[i - 1] + sum[i - stride] - sum[i - stride - 1];
                        squares[i] = grey * grey + squares[i - 1] + squares[i - stride] - squares[i - stride - 1];
                    }
                }
                int step = scale > 2 ? 1 : 2;
                for (int y = 0; y + _height <= h; y += step)
                {
                    for (int x = 0; x + _width <= w; x += step)
                    {
                        if (Detects(sum, squares, stride, x, y))
                        {
                            hits.Add(new Rectangle((int)(x * scale), (int)(y * scale), (int)(_width * scale), (int)(_height * scale)));
                        }
                    }
                }
            }
            return Group(hits, minNeighbors);
        }

        bool Detects(double[] sum, double[] squares, int stride, int x, int y)
        {
            int at = y * stride + x;
            // Variance normalisation over the window less its border pixel.
            double n = (_width - 2) * (_height - 2), s = Area(sum, stride, at, 1, 1, _width - 2, _height - 2);
            double norm = n * Area(squares, stride, at, 1, 1, _width - 2, _height - 2) - s * s;
            norm = (norm > 0) ? Math.Sqrt(norm) : 1;
            foreach (Stage stage in _stages)
            {
                double total = 0;
                foreach (WeakClassifier classifier in stage.Classifiers)
                {
                    for (int node = 0; ; )
                    {
                        double[] r = _features[(int)classifier.Nodes[node * 4 + 2]];
                        double value = 0;
                        for (int k = 0; k < r.Length; k += 5)
                        {
                            value += r[k + 4] * Area(sum, stride, at, r[k], r[k + 1], r[k + 2], r[k + 3]);
                        }
                        int next = (int)classifier.Nodes[node * 4 + (value / norm < classifier.Nodes[node * 4 + 3] ? 0 : 1)];
                        if (next <= 0)
                        {
                            total += classifier.Leaves[-next];
                            break;
                        }
                        node = next;
                    }
                }
                if (total < stage.Threshold) return false;
            }
            return true;
        }

        static double Area(double[] integral, int stride, int at, double x, double y, double width, double height)
        {
            int top = at + (int)y * stride + (int)x, bottom = top + (int)height * stride;
            return integral[bottom + (int)width] - integral[bottom] - integral[top + (int)width] + integral[top];
        }

        /// <summary>
        /// Hits whose sides lie within a fifth of their size of each other join one group; each group that
        /// counts gives its average rectangle.
        /// </summary>
        static Rectangle[] Group(List<Rectangle> hits, int minNeighbors)
        {
            var group = Enumerable.Range(0, hits.Count).ToArray();
            Func<int, int> root = null;
            root = i => (group[i] == i) ? i : (group[i] = root(group[i]));
            for (int i = 0; i < hits.Count; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    Rectangle a = hits[i], b = hits[j];
                    double delta = 0.1 * (Math.Min(a.Width, b.Width) + Math.Min(a.Height, b.Height));
                    if (Math.Abs(a.X - b.X) <= delta && Math.Abs(a.Y - b.Y) <= delta
                        && Math.Abs(a.Right - b.Right) <= delta && Math.Abs(a.Bottom - b.Bottom) <= delta)
                    {
                        group[root(i)] = root(j);
                    }
                }
            }
            return hits.Select((hit, i) => new { hit, group = root(i) }).GroupBy(h => h.group)
                .Where(g => g.Count() > minNeighbors)
                .Select(g => new Rectangle((int)g.Average(h => h.hit.X), (int)g.Average(h => h.hit.Y),
                    (int)g.Average(h => h.hit.Width), (int)g.Average(h => h.hit.Height)))
                .ToArray();
        }

        static double[] Numbers(XElement element)
        {
            return element.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
