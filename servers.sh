#!/usr/bin/env bash
# Installs from Debian's packages what the program needs to run (when missing) and starts the local servers it
# needs, bound to 127.0.0.1, leaving running ones alone:
#   MariaDB (database `truckTruck`, the name the code's SQL uses; user elnebex/elnebex, schema from db/schema.sql when the database is absent),
#   Azurite (Azure Blob Storage emulator, port 10000) and vsftpd (FTP, port 21, user elnebex/elnebex),
#   Dovecot and Postfix (IMAP 143/993, SMTP 25/587/465, mailbox elnebex/elnebex), and the replacements under stubs/:
#   Motive (8091), the public web sites (8092), PC*Miler/ALK (8089) and Twilio (8093).
# Needs root for the first run (it creates the database user and the FTP account).
# With --fresh-db NAME it (re)creates database NAME from db/schema.sql and exits (used by the tests).
set -euo pipefail
cd "$(dirname "$0")"
data=${ELNEBEX_SERVER_DATA:-/var/tmp/elnebex-servers}
mkdir -p "$data"

install_packages() {
  local need="mono-complete libgdiplus xvfb mariadb-server mariadb-client vsftpd dovecot-imapd postfix poppler-utils tesseract-ocr tesseract-ocr-eng tesseract-ocr-osd espeak-ng cups-client xdg-utils"
  local missing="" p
  for p in $need; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
  command -v npm >/dev/null || missing="$missing nodejs npm"
  if [ -n "$missing" ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq
    apt-get install -y -qq $missing >/dev/null
  fi
}

sql() { mysql --protocol=socket -uroot "$@"; }

start_mariadb() {
  if ! mysqladmin --protocol=socket -uroot status >/dev/null 2>&1; then
    (service mariadb start || service mysql start) >/dev/null 2>&1 || { mysqld_safe --bind-address=127.0.0.1 >/dev/null 2>&1 & }
    for i in $(seq 1 30); do mysqladmin --protocol=socket -uroot status >/dev/null 2>&1 && break; sleep 1; done
  fi
  sql -e "CREATE USER IF NOT EXISTS 'elnebex'@'localhost' IDENTIFIED BY 'elnebex';
          CREATE USER IF NOT EXISTS 'elnebex'@'127.0.0.1' IDENTIFIED BY 'elnebex';
          GRANT ALL PRIVILEGES ON *.* TO 'elnebex'@'localhost'; GRANT ALL PRIVILEGES ON *.* TO 'elnebex'@'127.0.0.1';"
  # the code writes '' into date and number columns, as a server without strict mode takes them
  sql -e "SET GLOBAL sql_mode='NO_ENGINE_SUBSTITUTION'"
  if [ -z "$(sql -N -e "SHOW DATABASES LIKE 'truckTruck'")" ]; then fresh_db truckTruck; fi
}

fresh_db() {
  sql -e "DROP DATABASE IF EXISTS \`$1\`; CREATE DATABASE \`$1\` CHARACTER SET utf8mb4;"
  if [ -f db/schema.sql ]; then sql "$1" < db/schema.sql; fi
}

listening() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
await_port() { for i in $(seq 1 30); do listening "$1" && break; sleep 1; done; }
# a replacement under stubs/ (Node.js) on its port, unless one listens there already: start_node PORT FOLDER
start_node() {
  listening "$1" && return
  nohup node "stubs/$2/server.js" >"$data/$2.log" 2>&1 &
  await_port "$1"
}

start_azurite() {
  listening 10000 && return
  command -v azurite-blob >/dev/null || npm install -g --silent azurite@3.37.0 >/dev/null 2>&1
  nohup azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location "$data/azurite" --silent --skipApiVersionCheck \
    >"$data/azurite.log" 2>&1 &
  await_port 10000
}

start_ftp() {
  listening 21 && return
  id elnebex >/dev/null 2>&1 || { useradd -m elnebex && echo 'elnebex:elnebex' | chpasswd; }
  mkdir -p /var/run/vsftpd/empty
  cat > "$data/vsftpd.conf" <<CONF
listen=YES
listen_address=127.0.0.1
background=YES
local_enable=YES
write_enable=YES
anonymous_enable=NO
seccomp_sandbox=NO
pam_service_name=vsftpd
secure_chroot_dir=/var/run/vsftpd/empty
pasv_enable=YES
pasv_address=127.0.0.1
pasv_min_port=40000
pasv_max_port=40100
CONF
  vsftpd "$data/vsftpd.conf"
}

# The company mailboxes: Dovecot (IMAP 143/993) and Postfix (SMTP 25, 587 with STARTTLS, 465 with TLS) on 127.0.0.1.
# One account, elnebex/elnebex (log in as elnebex or elnebex@ any domain); every message Postfix takes, to whomever,
# lands in its Maildir, and its folder "[Gmail]/All Mail" shows all its folders at once. TLS with a certificate for
# localhost and 127.0.0.1 from a local CA that the system store and Mono's trust.
start_mail() {
  local m="$data/mail"
  id elnebex >/dev/null 2>&1 || { useradd -m elnebex && echo 'elnebex:elnebex' | chpasswd; }
  mkdir -p "$m/postfix" "$m/virtual/All Mail"
  if [ ! -f "$m/server.crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=ELNEBEX local CA" -keyout "$m/ca.key" -out "$m/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$m/server.key" -out "$m/server.csr" 2>/dev/null
    openssl x509 -req -days 3650 -in "$m/server.csr" -CA "$m/ca.crt" -CAkey "$m/ca.key" -CAcreateserial -out "$m/server.crt" \
      -extfile <(echo "subjectAltName=DNS:localhost,IP:127.0.0.1") 2>/dev/null
  fi
  if ! cmp -s "$m/ca.crt" /usr/local/share/ca-certificates/elnebex-local-ca.crt; then
    cp "$m/ca.crt" /usr/local/share/ca-certificates/elnebex-local-ca.crt
    update-ca-certificates >/dev/null 2>&1
    cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1
  fi
  if ! listening 993; then
    printf '*\n  all\n' > "$m/virtual/All Mail/dovecot-virtual"
    mkdir -p /var/spool/postfix/private
    cat > "$m/dovecot.conf" <<CONF
protocols = imap
listen = 127.0.0.1
ssl = yes
ssl_cert = <$m/server.crt
ssl_key = <$m/server.key
auth_mechanisms = plain login
auth_username_format = %Ln
passdb {
  driver = shadow
}
userdb {
  driver = passwd
}
mail_location = maildir:~/Maildir
mail_plugins = virtual
namespace inbox {
  inbox = yes
  separator = /
}
namespace virtual {
  prefix = [Gmail]/
  separator = /
  location = virtual:$m/virtual:INDEX=~/Maildir/virtual
}
service auth {
  unix_listener /var/spool/postfix/private/auth {
    mode = 0660
    user = postfix
    group = postfix
  }
}
log_path = $data/dovecot.log
CONF
    dovecot -c "$m/dovecot.conf"
  fi
  if ! listening 25; then
    cp /etc/postfix/master.cf "$m/postfix/master.cf"
    cat > "$m/postfix/main.cf" <<CONF
compatibility_level = 3.6
myhostname = localhost
mydestination = localhost
inet_interfaces = 127.0.0.1
inet_protocols = ipv4
mynetworks = 127.0.0.0/8
alias_maps =
virtual_alias_maps = static:elnebex
virtual_alias_domains =
enable_original_recipient = no
home_mailbox = Maildir/
smtpd_tls_cert_file = $m/server.crt
smtpd_tls_key_file = $m/server.key
smtpd_tls_security_level = may
smtpd_sasl_type = dovecot
smtpd_sasl_path = private/auth
smtpd_sasl_auth_enable = yes
maillog_file = $data/postfix.log
CONF
    postconf -c "$m/postfix" -F '*/*/chroot = n'
    postconf -c "$m/postfix" -M 'submission/inet=submission inet n - n - - smtpd -o smtpd_tls_security_level=encrypt' \
      'smtps/inet=smtps inet n - n - - smtpd -o smtpd_tls_wrappermode=yes'
    postfix -c "$m/postfix" start >/dev/null 2>&1
  fi
  await_port 25
}

start_twilio() {   # the text message and call service (Twilio) on 8093: stubs/twilio-server, requests kept in $data/twilio
  start_node 8093 twilio-server
}

start_motive() {
  mkdir -p "${MOTIVE_DATA:=$data/motive}"
  MOTIVE_DATA="$MOTIVE_DATA" start_node 8091 motive-server
}

# the public web sites the code reads (FMCSA SAFER/SMS, AAA, IFTA, NHTSA vPIC, ifconfig.me): stubs/public-sites on 8092
start_public_sites() {
  start_node 8092 public-sites
}

start_alk() {   # the mileage and address services (PC*Miler, single search) on 8089: stubs/alk-server
  [ -d stubs/alk-server/node_modules/zipcodes ] || npm install --silent --no-package-lock --prefix stubs/alk-server >/dev/null 2>&1
  # the program's own list of zip codes and cities, from the same data, when the database has none
  [ -n "$(sql -N truckTruck -e 'SELECT 1 FROM tblZipCodeAndCities LIMIT 1')" ] || node stubs/alk-server/server.js --zip-table | sql truckTruck
  start_node 8089 alk-server
}

if [ "${1:-}" = "--fresh-db" ]; then fresh_db "$2"; exit 0; fi
install_packages
start_mariadb
start_azurite
start_ftp
start_motive
start_public_sites
start_alk
start_mail
start_twilio
