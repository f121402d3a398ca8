// Stands in for Kiln, the game's mod loader, and Kiln.Skills.
namespace Kiln;

public abstract class Mod
{
    protected Logger Log { get; } = new();

    public virtual void OnLoad() { }
}

public class Logger
{
    public void Info(string message) => Console.WriteLine(message);
}

public enum EventPriority { Late }

[AttributeUsage(AttributeTargets.Method)]
public class SubscribeAttribute(EventPriority priority) : Attribute
{
    public EventPriority Priority { get; } = priority;
}

public static class GameTree
{
    public static string? Status { get; set; }
    public static List<GameNodeDefinition> Definitions { get; } = [];
}

public record GameNodeDefinition(string Owner, string Name, int Id, string State, int Index, string? Error);
public record TalentTree(string Id);
public enum TalentChangeKind { Taken, Refunded }
public record TalentChange(TalentTree Tree, string Holder, TalentChangeKind Kind, string Node, int NewLevel, int Points);
public record TalentChangedEvent(TalentChange Change);
public record GameNodesRefundedEvent(List<GameNodeDefinition> Nodes, string Player);
