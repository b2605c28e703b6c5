/*
 * Gives the wrapper types one rule for identity and ordering: two items are equal and sort
 * together when their FriendlyName strings match ordinally, ignoring case, so "Account" equals
 * "ACCOUNT".
 */
namespace SourceCode.Workflow.Common.ItemReference;

public abstract class FriendlyNameBase : IComparable<FriendlyNameBase> {
    public abstract string FriendlyName { get; }
    public static bool operator >(FriendlyNameBase left, FriendlyNameBase right) { return Compare(left, right) > 0; }
    public static bool operator <(FriendlyNameBase left, FriendlyNameBase right) { return Compare(left, right) < 0; }
    public static bool operator !=(FriendlyNameBase left, FriendlyNameBase right) { return !(left == right); }
    /// <summary>
    /// Null equals only null; otherwise Equals decides, and it goes through CompareTo.
    /// </summary>
    public static bool operator ==(FriendlyNameBase left, FriendlyNameBase right) {
        if (left is null) { return right is null; }
        return left.Equals(right);
    }
    /// <summary>
    /// Null sorts before any non-null item, and two nulls compare as 0.
    /// </summary>
    public static int Compare(FriendlyNameBase left, FriendlyNameBase right) {
        if (left == right) { return 0; }
        if (left is null) { return -1; }
        return left.CompareTo(right);
    }
    public int CompareTo(FriendlyNameBase other) {
        // Any item sorts after null.
        if (other == null) { return 1; }
        return string.Compare(this.FriendlyName, other.FriendlyName, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Objects that are not FriendlyNameBase, including null, are never equal; two different
    /// subclasses with the same FriendlyName are equal.
    /// </summary>
    public override bool Equals(object? obj) {
        var item = obj as FriendlyNameBase;
        if (item == null) { return false; }
        return (this.CompareTo(item) == 0);
    }
    /// <summary>
    /// The hash is taken over the whole FriendlyName, ordinal and case-insensitive, matching Equals.
    /// </summary>
    public override int GetHashCode() { return StringComparer.OrdinalIgnoreCase.GetHashCode(this.FriendlyName); }
    public override string ToString() { return this.FriendlyName; }
}
