// Does the host's part: loads the mod and hands it events from standard input.
using System.Reflection;
using Kiln;

// Reads one space-separated command per line from standard input until input ends. The commands
// "status" and "node" fill the shared GameTree, and "load" calls OnLoad. The commands "change" and
// "refund" build events that Post hands to the mod. Lines with any other first word are ignored.
var mod = new SkillTreeSample.SkillTreeSampleMod();

void Post(object e)
{
    // Calls every non-public instance method that carries Subscribe and whose first parameter type
    // exactly equals the runtime type of e, so a base type gets nothing; the priority is not
    // consulted.
    foreach (var method in mod.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
        if (method.IsDefined(typeof(SubscribeAttribute)) && method.GetParameters()[0].ParameterType == e.GetType())
            method.Invoke(mod, [e]);
}

while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ');
    switch (words[0])
    {
        case "status": GameTree.Status = words[1]; break;
        // Fields are owner, name, id, state, index and an optional error; with only six words,
        // Error is null.
        case "node": GameTree.Definitions.Add(new(words[1], words[2], int.Parse(words[3]), words[4], int.Parse(words[5]), words.ElementAtOrDefault(6))); break;
        case "load": mod.OnLoad(); break;
        case "change": Post(new TalentChangedEvent(new(new(words[2]), words[1], Enum.Parse<TalentChangeKind>(words[3]), words[4], int.Parse(words[5]), int.Parse(words[6])))); break;
        // Sends every definition whose owner is the second word, on behalf of the player named by
        // the first.
        case "refund": Post(new GameNodesRefundedEvent(GameTree.Definitions.Where(d => d.Owner == words[2]).ToList(), words[1])); break;
    }
}
