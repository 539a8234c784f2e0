/// <summary>
/// A plain holder for a pair of integer indices, i and j.
/// </summary>
class INDEX {
    public int i;
    public int j;

    public INDEX(int _i, int _j) {
        i = _i;
        j = _j;
    }
}
