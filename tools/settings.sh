# The example site's and its database's settings, read by the scripts in tools/.
# example/web.config and tests/SiUsersCounter.Tests/App.config carry the same ports and names.
RUN_DIR=$PWD/.run
DB_PORT=3317
DB_NAME=siuserscounter
DB_USER=siuserscounter
DB_PASSWORD=siuserscounter
FASTCGI_PORT=9017
SITE_PORT=8017
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light mariadb-server curl"
XUNIT_CONSOLE=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
