using System;
using System.Linq;

namespace SkillTreeSample;

/// <summary>
/// Shows that a mod can use Kiln.Skills. On load it logs the game-tree status and the
/// game-tree nodes this mod owns. After that it logs every talent change in its tree and
/// every refund of game-tree nodes whose mod is gone.
/// </summary>
public sealed class SkillTreeSampleMod : Kiln.Mod
{
    public override void OnLoad()
    {
        var status = Kiln.GameTree.Status;
        // A null Status means Kiln.Skills is absent.
        Log.Info(status is null ? "skilltreesample: kiln.skills is not available here" : $"skilltreesample: {status}");

        // Ids print as eight lowercase hex digits, so 255 becomes 0x000000ff. A negative Index or
        // a null Error adds nothing.
        foreach (var node in Kiln.GameTree.Definitions.Where(d => d.Owner == "skilltreesample"))
            Log.Info($"skilltreesample: game-tree node {node.Name} (0x{node.Id:x8}) {node.State}" +
                     (node.Index >= 0 ? $" at index {node.Index}" : "") +
                     (node.Error is null ? "" : $": {node.Error}"));
    }

    [Kiln.Subscribe(Kiln.EventPriority.Late)]
    private void OnChanged(Kiln.TalentChangedEvent e)
    {
        // Changes from every tree reach this handler; only the ember tree is logged.
        if (e.Change.Tree.Id != "skilltreesample:ember") return;

        Log.Info($"skilltreesample: {e.Change.Holder} {e.Change.Kind} {e.Change.Node} -> level {e.Change.NewLevel}, {e.Change.Points} point(s) left");

        // Matches only a Taken change on node "core"; other change kinds on that node log nothing
        // extra.
        if (e.Change is { Kind: Kiln.TalentChangeKind.Taken, Node: "core" })
            Log.Info("skilltreesample: Ember Core taken: the whole tree is done");
    }

    [Kiln.Subscribe(Kiln.EventPriority.Late)]
    private void OnRefunded(Kiln.GameNodesRefundedEvent e) =>
        Log.Info($"skilltreesample: {e.Nodes.Count} game-tree node(s) of a mod that is gone came back as points for entity {e.Player}");
}
