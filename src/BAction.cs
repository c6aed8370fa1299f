/// <summary>
/// Input callbacks that answer whether they handled the input.
/// </summary>
public delegate bool BAction<T1, T2>(T1 arg1, T2 arg2);

public delegate bool BAction<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
