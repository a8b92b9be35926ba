// Stand-in for Stan's Assets Android Native's Google Play turn-based match (GP_TBM_Match).
public class GP_TBM_Match {
}
