/*
 * Checks Widget03a against the stub runtime, one behaviour per test. xUnit makes a new instance of
 * the class for each test, so each test gets its own document and widget, while RuntimeTag.ByName
 * and RunServiceClientHelper.Requested are static and carry over between tests. Bind makes a
 * runtime tag under RealTimeDB/, binds it to a screen tag and returns the tag, so assertions can
 * compare it with what the widget reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Graphics;
using Graphics.Objects;
using Kernel.AppClient;
using Kernel.Tag;
using ScriptObjects;
using SmartView.CustomLogic;
using Xunit;

public class Widget03aTests
{
    private readonly Document document = Document.Load(Path.Combine(AppContext.BaseDirectory, "Widget03a.xml"));
    private readonly Widget03a widget = new Widget03a();

    public Widget03aTests()
    {
        // Set in the constructor, ahead of every test that calls a function looking up graphic
        // objects.
        widget.Document = document;
    }

    private RuntimeTag Bind(string screenTag, string tagName, object value)
    {
        // The tag goes into the static ByName under tagName, replacing any earlier tag of that
        // name, including one left by another test.
        var tag = new RuntimeTag("RealTimeDB/" + tagName, value);
        widget.setScreenTag(screenTag, new ScriptTagWrapper(tag));
        return tag;
    }

    [Fact]
    public void TemperatureWritesValueAndUnitAndTurnsTheNeedle()
    {
        var value = Bind("fValue", "Temperature", 60.0);
        var unit = Bind("sUnit", "TemperatureUnit", "°C");
        var min = Bind("fMin", "TemperatureMin", 20.0);
        var max = Bind("fMax", "TemperatureMax", 120.0);

        widget.Func____157b9a8d_ddc6_4719_8043_51f3f013b272(null);

        Assert.Equal("60  °C", ((Label)document.getScriptGraphicObjectByName("Label2")).Text);
        // Expected angle traced: (60 - 20) * 100 / 100.0 is 40, times 1.8 is 72, minus 90 gives
        // -18; compared to 9 decimal places.
        Assert.Equal((60 - 20) * 100 / 100.0 * 1.8 - 90, ((Bitmap)document.getScriptGraphicObjectByName("Image2")).Angle, 9);
        // The stub's GetSubscribedProperty returns the tag itself, so this checks that the
        // function lists the four bound tags in the order value, unit, min, max.
        Assert.Equal(new ITagProperty[] { value, unit, min, max }, widget.GetScreenTags157b9a8d_ddc6_4719_8043_51f3f013b272());
    }

    [Fact]
    public void DynamicFunctionsGiveTheBoundTagsCurrentValues()
    {
        var title = Bind("sTitle", "Title", "Boiler");
        var color = Bind("iColor", "Color", 255);
        var background = Bind("iBkgColor", "Background", 16777215);
        var min = Bind("fMin", "Min", 0.0);
        var max = Bind("fMax", "Max", 100.0);
        // Changed after binding, so the assertions show that the functions read each tag's current
        // value, not its value when bound.
        title.Value = "Furnace";
        color.Value = 65280;

        Assert.Equal("Furnace", widget.Func____35527664_9dd1_4188_8a8f_4a9360be2ae7(null));
        // Four different functions are all expected to give the colour tag's value.
        Assert.Equal(new object[] { 65280, 65280, 65280, 65280 }, new[] {
            widget.Func____d1334531_2e16_48d4_be7d_c781e3bdbfbf(null), widget.Func____9fa63b43_9637_4670_bb85_73fda70f7d9f(null),
            widget.Func____ce2aa8cf_220f_46cd_8931_542a1c5146f6(null), widget.Func____7636bca9_6eed_4757_8d46_2ec95c687497(null) });
        Assert.Equal(16777215, widget.Func____ea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d(null));
        Assert.Equal(0.0, widget.Func____02d15232_ed69_467d_bb9c_e32e0fb52780(null));
        Assert.Equal(100.0, widget.Func____ac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251(null));

        // Assert.Same requires the very tag object that was bound, not an equal one.
        Assert.Same(title, widget.GetScreenTags35527664_9dd1_4188_8a8f_4a9360be2ae7().Single());
        Assert.Same(color, widget.GetScreenTagsd1334531_2e16_48d4_be7d_c781e3bdbfbf().Single());
        Assert.Same(background, widget.GetScreenTagsea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d().Single());
        Assert.Same(min, widget.GetScreenTags02d15232_ed69_467d_bb9c_e32e0fb52780().Single());
        Assert.Same(max, widget.GetScreenTagsac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251().Single());
    }

    [Fact]
    public void ScreenTagsAreBoundByNameInAnyCase()
    {
        var wrapper = new ScriptTagWrapper(new RuntimeTag("RealTimeDB/Pressure", 3.0));
        // Bound in upper case and read back in lower case; "nothing" is not a screen tag of the
        // widget, so getScreenTag gives null for it.
        widget.setScreenTag("FVALUE", wrapper);
        widget.setScreenTag("nothing", new ScriptTagWrapper(new RuntimeTag("RealTimeDB/Other", 1.0)));

        Assert.Same(wrapper, widget.getScreenTag("fvalue"));
        Assert.Null(widget.getScreenTag("nothing"));
    }

    [Fact]
    public void RebindingAScreenTagRaisesChangingThenChangedOnce()
    {
        var events = new List<string>();
        ScreenTagChangingHandler changing = name => events.Add("changing " + name);
        ScreenTagChangedHandler changed = name => events.Add("changed " + name);
        widget.RegisterOnScreenTagChanging(changing);
        widget.RegisterOnScreenTagChanged(changed);
        // Registered twice, yet the expected list has one "changed" entry.
        widget.RegisterOnScreenTagChanged(changed);

        Bind("sUnit", "Unit", "bar");
        // This second Bind makes a tag with the same path RealTimeDB/Unit, and the expected list
        // has no event for it.
        Bind("sUnit", "Unit", "psi");
        Assert.Equal(new[] { "changing sUnit", "changed sUnit" }, events);

        widget.UnregisterOnScreenTagChanging(changing);
        widget.UnregisterOnScreenTagChanged(changed);
        // A tag with a new path, bound after both handlers are unregistered, must add no event, so
        // the count stays at 2.
        Bind("sUnit", "OtherUnit", "kPa");
        Assert.Equal(2, events.Count);
    }

    [Fact]
    public void ScreenTagValueReadsTheBoundTagOrItsMember()
    {
        Bind("fValue", "Level", 7.0);

        // The # prefix marks an expression: "#fValue" gives the bound tag's value and
        // "#fValue.Path" its Path member.
        Assert.Equal(7.0, widget.getScreenTagValue("#fValue"));
        Assert.Equal("RealTimeDB/Level", widget.getScreenTagValue("#fValue.Path"));
        Assert.Null(widget.getScreenTagValue("#nothing"));
    }

    [Fact]
    public void StartupRunsTheStartupServiceClient()
    {
        widget.Startup(null);

        // Requested is static and filled by every test that runs Startup, so only its last entry
        // is checked.
        Assert.Equal("Startup", RunServiceClientHelper.Requested.Last());
    }

    [Fact]
    public void DisposeDisposesAllGraphicObjects()
    {
        widget.Dispose();

        // Each name must be an object in the view, or the lookup gives null and reading IsDisposed
        // throws.
        foreach (string name in new[] { "Rectangle1", "Image2", "Label1", "Label2", "Label3", "Label4", "Bitmap24" })
            Assert.True(((GraphicObject)document.getScriptGraphicObjectByName(name)).IsDisposed, name);
    }
}
