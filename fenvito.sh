#!/bin/bash
# fenvito.sh test   - installs what is missing, starts MariaDB, builds, runs the tests
# fenvito.sh start  - installs what is missing, starts MariaDB, creates the index database and a
#                     first mandant when absent, writes the settings, starts the program
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
DBDIR="${FENVITO_DBDIR:-$HOME/.fenvito/mariadb}"
SOCK="$DBDIR/mysqld.sock"
export FENVITO_DB_PORT="${FENVITO_DB_PORT:-3306}"
export FENVITO_DB_USER="${FENVITO_DB_USER:-fenvito}"
export FENVITO_DB_PASSWORD="${FENVITO_DB_PASSWORD:-fenvito}"
export FENVITO_SMTP_PORT="${FENVITO_SMTP_PORT:-2525}"
export MONO_IOMAP=all
# The program is German: numbers and dates are read and written in the German culture.
export LANG=de_DE.UTF-8 DOTNET_CLI_UI_LANGUAGE=en; unset LC_ALL

install_missing() {
	local need=()
	command -v mono >/dev/null || need+=(mono-devel)
	command -v xvfb-run >/dev/null || need+=(xvfb xauth)
	command -v mariadbd >/dev/null || need+=(mariadb-server)
	[ -e /usr/lib/$(uname -m)-linux-gnu/odbc/libmaodbc.so ] || need+=(odbc-mariadb)
	command -v odbcinst >/dev/null || need+=(unixodbc)
	command -v locale-gen >/dev/null || need+=(locales)
	command -v cupsd >/dev/null && command -v lpadmin >/dev/null || need+=(cups-daemon cups-client)
	if [ ${#need[@]} -gt 0 ]; then
		apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
	fi
	if ! locale -a 2>/dev/null | grep -qi '^de_DE.utf8$'; then
		sed -i 's/^# *de_DE.UTF-8 UTF-8/de_DE.UTF-8 UTF-8/' /etc/locale.gen && locale-gen >/dev/null
	fi
	# The list print's preview (Mono's System.Drawing through libcups) needs an installed printer: a raw CUPS queue.
	LC_ALL=C lpstat -r | grep -q 'is running' || cupsd
	lpstat -v Fenvito >/dev/null 2>&1 || lpadmin -p Fenvito -E -v ipp://127.0.0.1:9100/
	LC_ALL=C lpstat -d | grep -q ': Fenvito$' || lpadmin -d Fenvito
}

start_db() {
	if mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then return; fi
	if [ ! -d "$DBDIR/mysql" ]; then
		mkdir -p "$DBDIR"
		mariadb-install-db --datadir="$DBDIR" --user="$(id -un)" --auth-root-authentication-method=normal \
			--lower-case-table-names=1 >/dev/null 2>&1
	fi
	(mariadbd --no-defaults --datadir="$DBDIR" --socket="$SOCK" --port="$FENVITO_DB_PORT" --bind-address=127.0.0.1 \
		--user="$(id -un)" --lower-case-table-names=1 --pid-file="$DBDIR/mysqld.pid" \
		--log-error="$DBDIR/error.log" >/dev/null 2>&1 &)
	for i in $(seq 1 60); do
		mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
		sleep 0.5
	done
	mariadb --socket="$SOCK" -uroot -e "CREATE USER IF NOT EXISTS '$FENVITO_DB_USER'@'%' IDENTIFIED BY '$FENVITO_DB_PASSWORD';
		CREATE USER IF NOT EXISTS '$FENVITO_DB_USER'@'localhost' IDENTIFIED BY '$FENVITO_DB_PASSWORD';
		GRANT ALL PRIVILEGES ON *.* TO '$FENVITO_DB_USER'@'%' WITH GRANT OPTION;
		GRANT ALL PRIVILEGES ON *.* TO '$FENVITO_DB_USER'@'localhost' WITH GRANT OPTION;
		DROP USER IF EXISTS ''@'localhost', ''@'$(hostname)';"
}

build() {
	dotnet build "$ROOT/$1" -c Release -v q -nologo -clp:ErrorsOnly
}

case "$1" in
test)
	install_missing
	start_db
	build tests/Fenvito.Tests.csproj
	out="${FENVITO_OUT:-$ROOT/tests}/bin${FENVITO_OUT:+/Fenvito.Tests}/Release/net48"
	runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
	set +e
	rm -f "$out/results.xml"
	timeout "${FENVITO_TEST_TIMEOUT:-2400}" xvfb-run -a mono "$runner" "$out/Fenvito.Tests.dll" -xml "$out/results.xml" "${@:2}"
	rc=$?
	python3 - "$out/results.xml" <<'EOF'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    print(f"{int(a.get('passed', '0'))} passed, {int(a.get('failed', '0')) + int(a.get('errors', '0'))} failed")
except Exception as e:
    print("0 passed, 1 failed"); sys.exit(1)
EOF
	exit $rc
	;;
start)
	install_missing
	start_db
	build setup/Fenvito.Setup.csproj
	build app/Fenvito.Start.csproj
	# The index database, a first mandant and the settings, when absent (the program's own generator).
	(cd "${FENVITO_OUT:-$ROOT/setup}/bin${FENVITO_OUT:+/Fenvito.Setup}/Release/net48" && mono FenvitoSetup.exe)
	# Mail goes to a local SMTP server that writes each mail to ~/.fenvito/smtp.log.
	mkdir -p "$HOME/.fenvito"
	if ! (exec 3<>/dev/tcp/127.0.0.1/$FENVITO_SMTP_PORT) 2>/dev/null; then
		(python3 -W ignore -m smtpd -n -c DebuggingServer 127.0.0.1:$FENVITO_SMTP_PORT >>"$HOME/.fenvito/smtp.log" 2>&1 &)
	fi
	mariadb --socket="$SOCK" -uroot -e "UPDATE demo.mandant SET aSMTP_Server='127.0.0.1', SMTP_Port=$FENVITO_SMTP_PORT WHERE IFNULL(aSMTP_Server,'')=''" 2>/dev/null || true
	cd "${FENVITO_OUT:-$ROOT/app}/bin${FENVITO_OUT:+/Fenvito.Start}/Release/net48"
	if [ -n "$DISPLAY" ]; then exec mono FenvitoStart.exe "${@:2}"; else exec xvfb-run -a mono FenvitoStart.exe "${@:2}"; fi
	;;
*)
	echo "usage: $0 test|start" >&2; exit 2
	;;
esac
