#!/usr/bin/env bash
# Starts CUPS and adds the cups-pdf print queue "PDF" (Debian cups + printer-driver-cups-pdf), for the
# test that prints a report through the Obretec.PDFOne stand-in. cups-pdf writes each printed job as
# a PDF file to ~/PDF of the printing user. Safe to run again.
set -eu
running() { lpstat -r 2>/dev/null | grep -q "scheduler is running"; }
if ! running; then
  cupsd
  for i in $(seq 50); do running && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
  lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpstat -p PDF
