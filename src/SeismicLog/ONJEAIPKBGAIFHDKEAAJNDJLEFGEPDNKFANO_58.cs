namespace SeismicLog
{
}
