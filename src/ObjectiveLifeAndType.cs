/// <summary>
/// Two plain value sets for objectives: two lifespans and four kinds.
/// </summary>
public enum ObjectiveLife { Single, Lifetime };
public enum ObjectiveType { Point, Coin, Fence, Gem };
