// Plays the HMI runtime's part for Widget03a, with the stand-in in stubs/:
// loads the widget's view, binds its screen tags from the command line, calls its functions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Graphics;
using Graphics.Objects;
using Kernel.Tag;
using SmartView.CustomLogic;

// Document.Load makes one object per Object element of Widget03a.xml beside the executable, so
// Label2 and Image2 must be listed there, or the lookups below give null and reading Text or Angle
// throws.
var document = Document.Load(Path.Combine(AppContext.BaseDirectory, "Widget03a.xml"));
var widget = new Widget03a { Document = document };
// Registered before the arguments are read, so bindings made from them can be reported as they
// happen.
widget.RegisterOnScreenTagChanged(name => Console.WriteLine($"bound {name} to {widget.getScreenTag(name)._Name}"));

var expressions = new List<string>();
foreach (string arg in args)
{
    // An argument starting with # is kept and read only after every binding is made, so it may
    // name a tag that a later argument binds.
    if (arg.StartsWith("#"))
    {
        expressions.Add(arg);
        continue;
    }
    // Splits at the first '=' only, so "sTitle=a=b" binds the text "a=b"; an argument with no '='
    // leaves one part and pair[1] throws.
    string[] pair = arg.Split('=', 2);
    // Invariant culture keeps the decimal point fixed: "fMax=120.5" gives the double 120.5, while
    // "sUnit=°C" stays a string.
    object value = double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : pair[1];
    // The runtime tag's path is RealTimeDB/ plus the screen tag's own name, so the two share a
    // name.
    widget.setScreenTag(pair[0], new ScriptTagWrapper(new RuntimeTag("RealTimeDB/" + pair[0], value)));
}
foreach (string expression in expressions)
    Console.WriteLine($"{expression} = {widget.getScreenTagValue(expression) ?? "null"}");

widget.Startup(null);
// This is the function the tests show writing Label2's text and turning Image2, which are printed
// next.
widget.Func____157b9a8d_ddc6_4719_8043_51f3f013b272(null);
Console.WriteLine($"Label2: {((Label)document.getScriptGraphicObjectByName("Label2")).Text}");
Console.WriteLine($"Image2 angle: {((Bitmap)document.getScriptGraphicObjectByName("Image2")).Angle}");
Console.WriteLine($"title: {widget.Func____35527664_9dd1_4188_8a8f_4a9360be2ae7(null)}");
Console.WriteLine($"colour: {widget.Func____d1334531_2e16_48d4_be7d_c781e3bdbfbf(null)}");
Console.WriteLine($"background colour: {widget.Func____ea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d(null)}");
Console.WriteLine($"min: {widget.Func____02d15232_ed69_467d_bb9c_e32e0fb52780(null)}");
Console.WriteLine($"max: {widget.Func____ac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251(null)}");
widget.Dispose();
