// The host: does the engine's part. It runs the game's start, then the commands (one a line, from
// the file named as the argument or from standard input), printing each change of the state.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Telretor;
using Telretor.Application;
using UnityEngine;

// Start.Run hands back the game's controller; state keeps the last state printed, so Poll reports
// only changes and the starting state itself is never printed.
Controller c = Start.Run();
Controller.State state = c.state;
// With a path argument the commands come from that file, otherwise from standard input; reading
// ends at the end of input or at quit.
TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
// The screen centre in pixels, where every drag and tap presses.
Vector3 center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
string line;
while ((line = input.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string arg = words.Length > 1 ? words[1].Trim() : "";
    switch (words.Length > 0 ? words[0] : "")
    {
        case "": break;
        // int.Parse throws on a missing or non-numeric argument, which ends the host.
        case "frames": Frames(int.Parse(arg)); break;
        // Seconds become frames at 60 a second, rounded up; the 1e-3 keeps a product a hair above
        // a whole number from adding a frame. For example, 0.5 gives 29.999, so 30 frames, and
        // 1.01 gives 60.599, so 61.
        case "seconds": Frames((int)System.Math.Ceiling(float.Parse(arg, CultureInfo.InvariantCulture) * 60f - 1e-3f)); break;
        case "click": Click(arg); break;
        case "drag": // released one step further on, as a fling
            // Horizontal distance in pixels, parsed culture-independently; a negative value drags
            // left.
            float dx = float.Parse(arg, CultureInfo.InvariantCulture);
            // Eleven pressed frames stepping by tenths; dx = 100 presses at offsets 0, 10, …, 100.
            for (int i = 0; i <= 10; i++)
            {
                Engine.SetMouse(center + new Vector3(dx * i / 10f, 0f, 0f), true);
                Frames(1);
            }
            Engine.SetMouse(center + new Vector3(dx * 1.1f, 0f, 0f), false);
            Frames(1);
            break;
        case "tap":
            // Press and release at one point on consecutive frames, with no movement between.
            Engine.SetMouse(center, true);
            Frames(1);
            Engine.SetMouse(center, false);
            Frames(1);
            break;
        case "contact": Contact(arg); break;
        // Pause and resume run no frame, so Poll prints only a state change made inside the pause
        // handler.
        case "pause": Engine.ApplicationPause(true); Poll(); break;
        case "resume": Engine.ApplicationPause(false); Poll(); break;
        // Any argument but exactly "on" turns the network off.
        case "network": Engine.NetworkAvailable = arg == "on"; break;
        case "show": Show(); break;
        // Stops at once; any remaining lines stay unread.
        case "quit": return;
        default: Console.WriteLine("unknown command: " + line); break;
    }
}

// Prints the controller's state when it differs from the last one printed, then remembers it.
void Poll()
{
    if (c.state != state)
    {
        state = c.state;
        Console.WriteLine("state " + state);
    }
}

// Polls after each frame, so a state that changes and changes back within n frames still prints
// both; n ≤ 0 runs nothing.
void Frames(int n)
{
    for (int i = 0; i < n; i++)
    {
        Engine.Frame();
        Poll();
    }
}

// NAME, or PARENT/NAME when several buttons share a name; the last made (popups over screens) wins.
void Click(string path)
{
    // The last segment is the name and the first the parent; with more than two segments the
    // middle ones are ignored.
    string[] parts = path.Split('/');
    GameObject button = Engine.ActiveObjects().LastOrDefault(g => g.name == parts[^1] && g.GetComponent<Telretor.Entities.Button>() != null
        && (parts.Length == 1 || g.transform.parent != null && g.transform.parent.name == parts[0]));
    // Without a match nothing is clicked and no poll happens.
    if (button == null)
    {
        Console.WriteLine("no active button " + path);
        return;
    }
    Engine.Click(button);
    Poll();
}

// The ball (its collider and the character's body) touches the nearest collider below it with the tag.
void Contact(string tag)
{
    // The ball's world height; colliders up to 0.01 above it still count as below.
    float y = c.character.ballElement.transform.position.y;
    // Ordered by height gap, nearest first: with the ball at 5 and colliders at 4.5 and 2, the one
    // at 4.5 is chosen; one at 5.005 has gap -0.005 and would come first.
    GameObject target = Engine.ActiveObjects().Where(g => g.CompareTag(tag) && g.GetComponent<Collider>() is Collider b && b.enabled
        && g.transform.position.y <= y + 0.01f).OrderBy(g => y - g.transform.position.y).FirstOrDefault();
    if (target == null)
    {
        Console.WriteLine("no collider tagged " + tag + " below the ball");
        return;
    }
    // Both the ball element and the character body get the contact, then one poll covers both.
    Engine.Contact(c.character.ballElement.gameObject, target);
    Engine.Contact(c.character.gameObject, target);
    Poll();
}

void Show()
{
    Window[] screens = { c.screens.game, c.screens.finish, c.screens.revive, c.screens.rent, c.screens.more, c.screens.wheel, c.screens.capture, c.screens.promotion, c.screens.store };
    Window[] popups = { c.popups.process, c.popups.pause, c.popups.currency.mission, c.popups.currency.present, c.popups.currency.promotion, c.popups.unlock.index, c.popups.unlock.random,
        c.controllers.notifications.spareNotification, c.controllers.notifications.scoreNotification, c.controllers.notifications.skinNotification, c.controllers.notifications.missionNotification };
    Console.WriteLine("state: " + c.state);
    Console.WriteLine("screens: " + string.Join(", ", screens.Where(w => w.gameObject.activeInHierarchy).Select(w => w.name)));
    Console.WriteLine("popups: " + string.Join(", ", popups.Where(w => w.gameObject.activeInHierarchy).Select(w => w.name)));
    // Objects without a parent print as "/name".
    foreach (GameObject g in Engine.ActiveObjects())
    {
        foreach (string text in Engine.Texts(g))
        {
            Console.WriteLine("text " + g.transform.parent?.name + "/" + g.name + ": " + text);
        }
    }
    Console.WriteLine($"currency: {c.counter.data.currency}, score: {c.counter.data.score.current}, best: {c.counter.data.score.best}, stage: {c.counter.data.stage}");
    Console.WriteLine($"tower: {c.environment.tower.transform.localEulerAngles.y:F1}, ball: {c.character.transform.position.y:F1}");
}
