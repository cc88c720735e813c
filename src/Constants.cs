public static class Constants
{
    public static int selectedLevel;
}
